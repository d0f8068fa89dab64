/*
 * Holds the branch table's column names as compile-time constants, each value prefixed Nl, so a
 * reader can pick fields from branch records by these exact strings.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Tabellefelder der Niederlassung (KIS-Datenbank)
    /// </summary>
    public static class KisBranchField
    {
        /// <summary>
        /// The company key on a branch row is "NlUntID", not KisCompanyField's "UntID", so the two
        /// constants cannot be swapped.
        /// </summary>
        public const string UnternehmenId = "NlUntID";

        public const string NiederlassungId = "NlID";

        public const string NiederlassungGuid = "NlGuid";

        public const string NiederlassungAktiv = "NlAktiv";

        public const string NiederlassungNr = "NlNr";

        public const string NiederlassungKurz = "Nlkurz";

        public const string NiederlassungLang = "Nllang";

        public const string NiederlassungVwMitarb = "NlVWMitarb";

        public const string NiederlassungUntGuid = "NlUntGuid";
    }
}
