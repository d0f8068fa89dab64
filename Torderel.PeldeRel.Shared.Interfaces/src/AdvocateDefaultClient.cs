namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Custom DTO for the advocte standard client 
    /// </summary> 
    public sealed class AdvocateDefaultClient
    {
        /// <summary> 
        /// Get or Set the Client Identifier 
        /// </summary> 
        public string Identifier { get; set; }

        /// <summary> 
        /// Get or Set the Client Number 
        /// </summary> 
        public string Number { get; set; }

        /// <summary> 
        /// Get or Set the Client Name 
        /// </summary> 
        public string Name { get; set; }
    }
}
