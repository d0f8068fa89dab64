namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Identifier for DMS Classic objects
    /// USER.C_OBJTYP
    /// </summary>
    public enum RemoteAclEntryType
    {
        /// <summary>
        /// Type Akte.
        /// </summary>
        Akte = 0,

        /// <summary>
        /// Type Mandant.
        /// </summary>
        Mandant = 1,

        /// <summary>
        /// Type Mandantengruppe.
        /// </summary>
        Mandantengruppe = 2,

        /// <summary>
        /// Type Bereich.
        /// </summary>
        Bereich = 3,

        /// <summary>
        /// Type Ordner.
        /// </summary>
        Ordner = 4,

        /// <summary>
        /// Type Register.
        /// </summary>
        Register = 5,

        /// <summary>
        /// Type Dokument.
        /// </summary>
        Dokument = 6,

        /// <summary>
        /// Type Unternehmen.
        /// </summary>
        Unternehmen = 7,

        // The engine (055) names this entry type (an Akten query rule).
        LawyerFileQuery,
        // The rule types' other names (EnumAclRuleType.Client, .Document), which the name-wise conversion meets.
        Client = Mandant,
        Document = Dokument,
    }
}
