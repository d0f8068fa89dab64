/*
 * Creates a table of exported old-archive GUIDs, adds GUIDs to it, lists documents not exported,
 * and drops the table again.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface ICheckExportDmsController
    {
        void CreateTableForExportedDmsClassicGuids();

        void DropTableForExportedDmsClassicGuids();

        void AddExportedDmsClassicGuidsToRepository(IReadOnlyList<Guid> exportedDocuments);

        IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetNotExportedDocumentList();
    }
}
