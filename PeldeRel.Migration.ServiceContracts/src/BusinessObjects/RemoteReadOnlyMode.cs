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

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        NoneOrOnlyRead = ConfirmationsDisabled,
        ReadOnlyByEnvironment = ButtonsDisabled,
    }
}
