namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>  
    /// Custom DTO for the advocte standard Order  
    /// </summary> 
    public sealed class AdvocateDefaultOrder
    {
        /// <summary>  
        /// Get or Set the order YearNumber  
        /// </summary> 
        public string YearNumber { get; set; }

        /// <summary>  
        /// Get or Set the order Name  
        /// </summary> 
        public string Name { get; set; }
    }
}
