/*
 * Turns remote repository entries reported as missing into error-log records for the migration
 * logger. AddErrorLogEntries drops entries whose document Guid already appears in the logger's
 * DocumentErrorList, as well as repeats within the same call. It maps each remaining entry through
 * CreateXmlDocument and inserts them all in a single range call under error number Id12.
 */
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeRel.Migration.Service.Workflow
{
  public class MigrationWorkItemExportAdapter :
    MigrationWorkItemAdapter
  {
    [InjectionConstructor]
    public MigrationWorkItemExportAdapter(WorkItem workItem)
      : base(workItem)
    {
    }

    public override void AddErrorLogEntries(
      IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList)
    {
      Guard.ArgumentNotNull(notExistingDocumentList, nameof(notExistingDocumentList));
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemExportAdapterModule.AddErrorLogEntries, string.Empty))
      {
        // Keyed by document Guid, this collects the records for this call and catches duplicates
        // inside the input list; DocumentErrorList only covers entries logged by earlier calls.
        Dictionary<Guid, XmlDocument> dictionary = new Dictionary<Guid, XmlDocument>();
        foreach (RemoteDmsClassicRepositoryEntry notExistingDocument in notExistingDocumentList)
        {
          // For example, an input holding Guid G twice, where G is not yet logged, yields one
          // record, because the second G is found in the dictionary.
          if (MigrationLogger.DocumentErrorList.Find((System.Predicate <MigrationLog>) (entry => entry.UniqueDocId == notExistingDocument.UniqueDokId)) == null && !dictionary.ContainsKey(notExistingDocument.UniqueDokId))
          {
            XmlDocument xmlDocument = MigrationWorkItemExportAdapter.CreateXmlDocument(notExistingDocument);
            // The key is Uniquedokid, which CreateXmlDocument copies from UniqueDokId, so it
            // matches the ContainsKey check above.
            dictionary.Add(xmlDocument.Uniquedokid, xmlDocument);
          }
        }
        // This runs even when every entry was skipped, in which case the list passed is empty.
        MigrationLogger.CreateAndInsertNewErrorLogRange(EnumFehlerNummer.Id12, "Fehlendes Dokument über Guid-Abgleich ermittelt", (IReadOnlyList<XmlDocument>) dictionary.Values.ToList<XmlDocument>());
      }
    }

    /// <summary>
    /// Copies the entry's identifiers, date and description into a new record; ClientId goes to
    /// Bezeichnung and ClientName to Bezeichnung2.
    /// </summary>
    private static XmlDocument CreateXmlDocument(
      RemoteDmsClassicRepositoryEntry remoteDmsClassicRepositoryEntry)
    {
      Guard.ArgumentNotNull(remoteDmsClassicRepositoryEntry, nameof(remoteDmsClassicRepositoryEntry));
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemExportAdapterModule.CreateXmlDocument, string.Empty))
        return new XmlDocument()
        {
          Uniquedokid = remoteDmsClassicRepositoryEntry.UniqueDokId,
          Externedokid = remoteDmsClassicRepositoryEntry.DocumentId,
          Aenderungsdatum = remoteDmsClassicRepositoryEntry.ModifyDate,
          Beschreibung = remoteDmsClassicRepositoryEntry.Description,
          XmlBereich = new XmlBereich()
          {
            Bezeichnung = remoteDmsClassicRepositoryEntry.Domain
          },
          XmlProbject = new XmlProbject()
          {
            Bezeichnung = remoteDmsClassicRepositoryEntry.ClientId,
            Bezeichnung2 = remoteDmsClassicRepositoryEntry.ClientName
          }
        };
    }
  }
}
