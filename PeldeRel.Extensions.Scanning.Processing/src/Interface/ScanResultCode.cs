namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    /// <summary>
    /// Saves the scan result
    /// </summary>
    public enum ScanResultCode
    {
        /// <summary>
        /// Result is ok
        /// </summary>
        Ok,
        /// <summary>
        /// Result is an error
        /// </summary>
        Error
    }
}
