/*
 * Adds, removes and reads per-document migration actions, keyed by document identifier. None of
 * these methods takes a data path id, while GetMigrationActionsDataPathIndependent returns a
 * separate collection type.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationActionsManager
    {
        void AddDocuments(IList<MigrationActionDocument> documents);

        void RemoveDocuments(IList<MigrationActionDocument> documents);

        IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> GetMigrationActions();
        
        /// <summary>
        /// Fills a dictionary that the caller passes in instead of returning one, so the caller
        /// keeps the dictionary and chooses its starting contents.
        /// </summary>
        void ReadMigrationActionsFromImportPath(IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> liste);

        RemoteExtendedMigrationActionDocumentsCollection GetMigrationActionsDataPathIndependent();
    }
}
