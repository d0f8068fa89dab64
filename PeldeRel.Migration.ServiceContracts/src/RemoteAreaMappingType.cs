namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// The defined migration types for areas
    /// </summary>
    public enum RemoteAreaMappingType
    {
        /// <summary>
        /// Mandant und Mandantengruppe are migrated as client and clientgroup areas in the target DMS
        /// </summary>
        ClientRelated = 0,
        /// <summary>
        /// All areas, except Mandant and Mandantengruppe, are migrated as casefile areas in the target DMS
        /// </summary>
        CaseFileRelated = 1,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Client = ClientRelated,
        Cases = CaseFileRelated,
        Documents = ClientRelated,
        DocumentsClientRelated = ClientRelated,
    }
}
