/*
 * Counters for migration progress: documents to migrate, migrated, with changed index data or in
 * error, the start count of the current run and the last block range. Clone is a shallow
 * MemberwiseClone, which is a full copy here because every member is an int.
 */
using PeldeRel.Migration.ServiceContracts.Interface;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentStatistics : ICloneable<RemoteDocumentStatistics>
    {
        public int DocumentsToMigrate { get; set; }

        public int DocumentsMigrated { get; set; }

        public int DocumentStartCountCurrentRun { get; set; }

        public int LastBlockNumberStart { get; set; }

        public int LastBlockNumberEnd { get; set; }

        public int DocumentsIndexDataChanged { get; set; }

        public int DocumentsError { get; set; }

        public RemoteDocumentStatistics Clone()
        {
            return (RemoteDocumentStatistics)MemberwiseClone();
        }
    }
}
