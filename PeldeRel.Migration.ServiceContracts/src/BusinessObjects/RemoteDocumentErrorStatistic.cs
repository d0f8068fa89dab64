/*
 * Counts the documents for one migration error type, split by the action chosen for them. It can
 * copy itself. Because every field is an int or the error type, MemberwiseClone gives a fully
 * independent copy.
 */
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentErrorStatistic : ICloneable<RemoteDocumentErrorStatistic>
    {
        public RemoteMigrationErrorType ErrorType { get; set; }
        public int All { get; set; }
        public int NoAction { get; set; }
        public int Excluded { get; set; }
        public int Migrate { get; set; }
        public int MigrateWithBlackmarker { get; set; }
        public int MigrateWithoutRetrieve { get; set; }
        public int MigrateOnlyCurrentRevision { get; set; }

        public RemoteDocumentErrorStatistic Clone()
        {
            return (RemoteDocumentErrorStatistic) MemberwiseClone();
        }
    }
}
