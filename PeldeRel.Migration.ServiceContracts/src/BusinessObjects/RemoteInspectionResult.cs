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
        None,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Ok = Success,
        Succeded = Success,
        Successful = Success,
        NotEnough = None + 1,
        NotExecuted,
        NotExecutable,
        InspectionDataFound,
    }
}
