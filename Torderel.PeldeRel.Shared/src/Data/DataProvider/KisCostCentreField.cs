/*
 * Holds the cost centre table's column names as compile-time constants, each value prefixed Kost,
 * parallel to the branch and subject group sets.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Tabellenfelder der Kostenstelle (KIS-Datenbank)
    /// </summary>
    public static class KisCostCentreField
    {
        /// <summary>
        /// Each table prefixes its own company key, so this value differs from the branch and
        /// company ones.
        /// </summary>
        public const string UnternehmenId = "KostUntID";

        public const string KostenstelleId = "KostID";

        public const string KostenstelleGuid = "KostGuid";

        public const string KostenstelleAktiv = "KostAktiv";

        public const string KostenstelleKurz = "Kostkurz";

        public const string KostenstelleLang = "Kostlang";

        public const string KostenstelleKostVwMitarb = "KostVWMitarb";

        public const string KostenstelleUntGuid = "KostUntGuid";
    }
}
