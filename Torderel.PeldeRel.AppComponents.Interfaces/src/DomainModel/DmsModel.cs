namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Type of applicable DMS-model and/or the nature of the use-case, denotes the context needed
    /// to Execute the use-case.
    /// </summary>
    public enum DmsModel
    {
        /// <summary>
        /// Unknown for nothing: DMS-model not provided
        /// </summary>
        None,

        /// <summary>
        /// Wildcard for all DMS-models allowed
        /// </summary>
        All,

        /// <summary>
        /// DMS-model Kanzlei Rechnungswesen (no inter-component)
        /// </summary>
        Kanzlei,

        /// <summary>
        /// DMS-model Rechtsanwlt (only valid for Germany)
        /// </summary>
        Ra,

        /// <summary>
        /// DMS inter-component (former InterComfot DMS)
        /// </summary>
        InterComfort,

        /// <summary>
        /// DMS inter-component (former InterClassic DMS)
        /// </summary>
        InterClassic,

        /// <summary>
        /// DMS inter-component
        /// </summary>
        UMarkt
    }
}
