namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Typen der Auftragsmappings
    /// </summary>
    public enum AssignmentMappingType
    {
        /// <summary>
        /// Auftragsart
        /// </summary>
        Assignment = 0,

        /// <summary>
        /// Leistungsart
        /// </summary>
        Service
    }
}
