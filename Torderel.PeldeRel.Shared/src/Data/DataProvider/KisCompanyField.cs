/*
 * Lists the company table's column names as compile-time constants, each value prefixed Unt.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Tabellenfelder des Unternehmens (KIS-Datenbank)
    /// </summary>
    public static class KisCompanyField
    {
        public const string UnternehmenId = "UntID";

        /// <summary>
        /// Same string as KisOrderField.UntGuid, so either constant names this column.
        /// </summary>
        public const string UnternehmenGuid = "UntGuid";

        public const string UnternehmeMdtId = "UntMdtID";

        public const string UnternehmenMdtNr = "UntMdtNr";

        public const string UnternehmenMdtBez = "UntMdtBez";
    }
}
