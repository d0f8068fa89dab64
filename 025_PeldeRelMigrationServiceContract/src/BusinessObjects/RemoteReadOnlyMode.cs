namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// read only mode
    /// </summary>
    public enum RemoteReadOnlyMode
    {
        /// <summary>
        /// read write mode
        /// </summary>
        ReadWrite,

        /// <summary>
        /// confirmations disabled mode
        /// </summary>
        ConfirmationsDisabled,

        /// <summary>
        /// buttons disabled mode
        /// </summary>
        ButtonsDisabled,
    }
}
