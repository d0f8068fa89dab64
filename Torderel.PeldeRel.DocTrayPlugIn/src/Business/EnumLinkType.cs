namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Types of links
    /// </summary>
    public enum EnumLinkType
    {
        /// <summary>
        /// No link type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Inbound link.
        /// </summary>
        Inbound = 1,

        /// <summary>
        /// Outbound link.
        /// </summary>
        Outbound = 2,

        /// <summary>
        /// Link to a task.
        /// </summary>
        Task = 3
    }
}
