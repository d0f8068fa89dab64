/*
 * Holds the subject group table's column names as compile-time constants, each value prefixed
 * Sachgeb, following the same layout as branch and cost centre.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Tabellenfelder der Sachgebietsgruppe (KIS-Datenbank)
    /// </summary>
    public static class KisSubjectGroupField
    {
        public const string UnternehmenId = "SachgebUntID";

        public const string SachgebietId = "SachgebID";

        /// <summary>
        /// Same string as KisOrderField.SachgebGuid, so either constant names this column.
        /// </summary>
        public const string SachgebietGuid = "SachgebGuid";

        public const string SachgebietAktiv = "SachgebAktiv";

        public const string SachgebietKurz = "Sachgebkurz";

        public const string SachgebietLang = "Sachgeblang";

        public const string SachgebietSachgebVwMitarb = "SachgebVWMitarb";

        public const string SachgebietUntGuid = "SachgebUntGuid";
    }
}
