namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Type of result received by previously performed actions
    /// </summary>
    public enum DmsActionResult
    {
        /// <summary>
        /// No result provided
        /// </summary>
        None,

        /// <summary>
        /// Information provided
        /// </summary>
        Information,

        /// <summary>
        /// Warning provided
        /// </summary>
        Warning,

        /// <summary>
        /// Error
        /// </summary>
        Error,

        /// <summary>
        /// Critical result
        /// </summary>
        Critical
    }
}
