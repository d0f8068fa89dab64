using PeldeRel.Base.Interface;

namespace PeldeRel.Migration.Globals
{
    /// <summary>
    /// Gibt alle sampled Ereignisse und Metriken im Bezug zum Migrations-Handling an.
    /// </summary>
    public static class TelemetryKeys
    {
        /// <summary>
        /// Alle sampled Ereignisse und Metriken im Bezug auf das Migrations-Handling.
        /// </summary>
        public static class Migration
        {
            // Prefix für alle sampled Ereignisse und Metriken im Bezug auf das Migrations-Handling.
            private const string PostfixMigration = "Migration.";

            /// <summary>
            /// Schlüssel der Telemetriedaten, die alle DMS-Class-Klienten angibt,
            /// die während der Migration geschlossen waren.
            /// <para>Werte-Typ (<see cref="TelemetryKeyValueType"/>): <see cref="TelemetryKeyValueType{T}"/> - <see langword="int"/>.</para>
            /// </summary>
            public const string UnexpectedBreak = PostfixMigration + nameof(UnexpectedBreak);
        }
    }
}
