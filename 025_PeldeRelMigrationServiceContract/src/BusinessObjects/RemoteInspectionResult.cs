namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// inspection result
    /// </summary>
    public enum RemoteInspectionResult
    {
        /// <summary>
        /// error
        /// </summary>
        Error,

        /// <summary>
        /// warning
        /// </summary>
        Warning,

        /// <summary>
        /// success
        /// </summary>
        Success,

        /// <summary>
        /// error, but we go on
        /// </summary>
        Exception,

        /// <summary>
        /// No inspection result
        /// </summary>
        None
    }
}
