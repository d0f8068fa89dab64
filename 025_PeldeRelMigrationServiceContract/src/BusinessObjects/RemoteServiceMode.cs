namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// The migration context.
    /// </summary>
    public enum RemoteServiceMode
    {
        /// <summary>
        /// Migration context.
        /// </summary>
        Migration = 0,

        /// <summary>
        ///  Export context.
        /// </summary>
        Export = 1
    }
}
