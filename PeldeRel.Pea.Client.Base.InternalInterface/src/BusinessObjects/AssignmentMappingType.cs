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
        Service,

        // The names the client base (053) uses for the same two types.
        AssignmentType = Assignment,
        ServiceType = Service,

        // The names the classic DMS client (003) uses for the same two types.
        NukoAssignment = Assignment,
        NukoService = Service,

        // No kind chosen yet (the assignment mapping control of 053); never stored.
        None = -1
    }
}
