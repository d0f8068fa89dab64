/*
 * Compares how many documents the new system holds with how many the old archive held, and gives
 * the result as a computed outcome. Counts and the two entry lists travel with the report, and
 * Result is rebuilt from them wherever it is read. Both lists read back as empty instead of null,
 * so the comparison never has to guard against null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteCheckMigrationReport
    {
        private IReadOnlyList<RemoteDmsClassicRepositoryEntry> _notExistingDocumentList;
        private IReadOnlyList<RemoteDmsClassicRepositoryEntry> _excludedDocumentList; 

        /// <summary>
        /// Result is excluded from serialization because it is derived. The receiving side
        /// recomputes it from the transferred members.
        /// </summary>
        [IgnoreDataMember]
        public RemoteCheckMigrationResult Result
        {
            get { return GetResult(); }
        }

        public System.DateTime DmsActivationTime { get; set; }

        public int DmsDocumentCount { get; set; }

        public int DmsDocumentClassicCount { get; set; }

        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> NotExistingDocumentList 
        {
            get { return _notExistingDocumentList ?? (_notExistingDocumentList = new List<RemoteDmsClassicRepositoryEntry>()); }
            set { _notExistingDocumentList = value; }
        }

        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> ExcludedDocumentList 
        {
            get { return _excludedDocumentList ?? (_excludedDocumentList = new List<RemoteDmsClassicRepositoryEntry>()); }
            set { _excludedDocumentList = value; }
        }
        
        /// <summary>
        /// Missing takes priority. Any not-existing entry, or fewer new documents plus exclusions
        /// than old ones, gives MissingDocumentsInDms. With 100 old documents and 3 excluded, 95
        /// new gives 98, which is missing. 97 new gives 100, which is success. 98 new gives 101,
        /// which is too many.
        /// </summary>
        private RemoteCheckMigrationResult GetResult()
        {
            if (NotExistingDocumentList.Any() || ((DmsDocumentCount + ExcludedDocumentList.Count) < DmsDocumentClassicCount))
            {
                return RemoteCheckMigrationResult.MissingDocumentsInDms;
            }

            if ((DmsDocumentCount + ExcludedDocumentList.Count) > DmsDocumentClassicCount)
            {
                return RemoteCheckMigrationResult.TooManyDocumentsInDms;
            }

            return RemoteCheckMigrationResult.Success;
        }
    }
}
