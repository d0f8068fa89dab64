/*
 * Contract for checking exports: initializing and filling a repository of exported document GUIDs,
 * reading those GUIDs back, and returning the export result and the list of documents not
 * exported.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Service.Interface.Business
{
  /// <summary>
  /// This plugin is responsible for all check export functionality and methods
  /// </summary>
  public interface ICheckExportManager
  {
    ExportResult GetExportResult();
    IReadOnlyList<Guid> GetExportedDmsClassicGuids();
    void InitExportedDmsClassicGuidRepository();
    void AddExportedDmsClassicGuidsToRepository(IReadOnlyList<Guid> exportedDocuments);
    IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetNotExportedDocumentList();
  }
}
