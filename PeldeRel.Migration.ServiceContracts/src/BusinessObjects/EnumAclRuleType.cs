namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Identifier for DMS Classic objects
    /// USER.C_OBJTYP
    /// </summary>
    public enum EnumAclRuleType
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

        // The status export (072) names these types so; the same type where one exists, the others new at the end.
        Client = Mandant,
        Document = Dokument,
        Logical = 8,
        BookingGroup = 9,
        PersonnelFile = 10,
        DefaultRule = 11
    }
}
