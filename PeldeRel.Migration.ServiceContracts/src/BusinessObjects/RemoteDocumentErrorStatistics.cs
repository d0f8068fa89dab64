/*
 * Holds document counts per migration action, an estimated migration duration and a list of
 * per-error detail records, and can make an independent copy of itself. Clone copies the counts
 * and the TimeSpan by value and builds a fresh Details list in which every entry is cloned, so
 * changing the copy's list or its entries leaves the original untouched.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.Interface;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentErrorStatistics : ICloneable<RemoteDocumentErrorStatistics>
    {
        private List<RemoteDocumentErrorStatistic> _details;

        public int All { get; set; }
        public int NoAction { get; set; }
        public int Excluded { get; set; }
        public int Migrate { get; set; }
        public int MigrateWithBlackmarker { get; set; }
        public int MigrateWithoutRetrieve { get; set; }
        public int MigrateOnlyCurrentRevision { get; set; }
        public System.TimeSpan EstimatedTimeForMigration { get; set; }

        public List<RemoteDocumentErrorStatistic> Details
        {
            // Creates an empty list on first read, so Details never returns null, even after null
            // was assigned through the setter.
            get { return _details ?? (_details = new List<RemoteDocumentErrorStatistic>()); }
            set { _details = value; }
        }

        public RemoteDocumentErrorStatistics Clone()
        {
            return new RemoteDocumentErrorStatistics
            {
                All = All,
                NoAction = NoAction,
                Excluded = Excluded,
                Migrate = Migrate,
                MigrateWithBlackmarker = MigrateWithBlackmarker,
                MigrateWithoutRetrieve = MigrateWithoutRetrieve,
                MigrateOnlyCurrentRevision = MigrateOnlyCurrentRevision,
                EstimatedTimeForMigration = EstimatedTimeForMigration,
                Details = CloneDetails()
            };
        }

        /// <summary>
        /// Reads through Details rather than _details, so a null field gives an empty copy instead
        /// of an exception.
        /// </summary>
        private List<RemoteDocumentErrorStatistic> CloneDetails()
        {
            List<RemoteDocumentErrorStatistic> details = new List<RemoteDocumentErrorStatistic>();
            foreach (RemoteDocumentErrorStatistic detail in Details)
            {
                details.Add(detail.Clone());
            }
            return details;
        }
    }
}
