/*
 * Stores migration action documents. Callers add, remove and read them per data path id, read them
 * across all paths, or merge them from an import path into a dictionary the caller supplies.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IMigrationActionsController
    {
        void AddDocuments(IList<MigrationActionDocument> documents, int dataPathId);

        void RemoveDocuments(IList<MigrationActionDocument> documents, int dataPathId);

        IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> GetMigrationActions(int dataPathId);

        /// <summary>
        /// This overload takes no data path id and returns the remote collection type, unlike the
        /// per-path dictionary above.
        /// </summary>
        RemoteExtendedMigrationActionDocumentsCollection GetMigrationActions();

        void ReadMigrationActionsFromImportPath(string dataPath, IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> liste);
    }
}
