// The export wizard's own copy of 028's DocumentErrorStatistics (each wizard builds with its own business objects).
/*
 * Totals the error counters over all error types and adds an estimated migration time. Details
 * holds the DocumentErrorStatistic entries for single error types.
 */
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class DocumentErrorStatistics
    {
        public int All { get; set; }

        public int NoAction { get; set; }

        public int Excluded { get; set; }

        public int Migrate { get; set; }

        public int MigrateWithBlackmarker { get; set; }

        public int MigrateWithoutRetrieve { get; set; }

        public int MigrateOnlyCurrentRevision { get; set; }

        public TimeSpan EstimatedTimeForMigration { get; set; }

        /// <summary>
        /// Details has no setter, so callers fill it in place. It is created empty on first read
        /// and is never null.
        /// </summary>
        public IList<DocumentErrorStatistic> Details => _details ?? (_details = new List<DocumentErrorStatistic>());

        private IList<DocumentErrorStatistic> _details;
    }
}
