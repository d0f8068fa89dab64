/*
 * Turns the failure groups that the quality checker holds for this plug-in into correction data
 * for wrongly filed documents. FindValuesForIssue selects the groups tagged with an issue key and
 * writes a text message onto the first document of each group. The message is built from the
 * incorrect area, folder and register names. SynchronizeGroupDocuments then copies that document's
 * validation type and error text, plus its proposed values when it holds a proposal, to every
 * other document in the group. The proposal helpers each fill one level (area, folder or register)
 * of a document's ProposedData from its IncorrectData, looking up missing IDs or names through the
 * shared data layer, and none of them overwrites a level that already has a proposal.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Business
{
  using System.Collections.Generic;
  using System.Linq;

  using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data;
  using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes;
  using Torderel.PeldeRel.DQTool.PlugIn.Interface;
  using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Erzeugt Bereinigungsdaten für ARP Plug-Ins
  /// </summary>
  public class ARPAutomaticCleanUp
  {
    /// <summary>
    /// Cached service reference; it is filled on first access by the
    /// DQToolIssueDocumentHolderService property, not by the constructor.
    /// </summary>
    private IDQToolIssueDocumentHolderService _dQToolIssueDocumentHolderService;

    /// <summary>
    /// Gets or sets das WorkItem
    /// </summary>
    private WorkItem WorkItem { get; set; }

    /// <summary>
    /// Gets die Fehlergruppen
    /// </summary>
    private IList<DQToolFailureGroup> Groups
    {
      // Asks the service again on every read, so each use sees the current groups; the plug-in ID
      // is read from the resources as text and int.Parse throws if it is not a number.
      get { return this.DQToolIssueDocumentHolderService.GetIssueGroups(int.Parse(Resources.PlugInId)); }
    }

    /// <summary>
    /// Gets Zugriff auf das Issue-Dokument-Dictionary.
    /// </summary>
    private IDQToolIssueDocumentHolderService DQToolIssueDocumentHolderService
    {
      get
      {
        // Resolves the service from the WorkItem once and stores it; this needs WorkItem, so the
        // property must not be read before the constructor has set it.
        return this._dQToolIssueDocumentHolderService ?? (this._dQToolIssueDocumentHolderService = this.WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
      }
    }

    /// <summary>
    /// Data layer used for every ID and name lookup; it is set only by the constructor.
    /// </summary>
    private ARPSharedLayerAccess SharedLayerAccess { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ARPAutomaticCleanUp"/> class.
    /// </summary>
    /// <param name="sharedLayerAccess">Der Datenzugriff.</param>
    /// <param name="workItem">Das WorkItem.</param>
    public ARPAutomaticCleanUp(ARPSharedLayerAccess sharedLayerAccess, WorkItem workItem)
    {
      this.SharedLayerAccess = sharedLayerAccess;
      this.WorkItem = workItem;
    }

    /// <summary>
    /// Erzeugt für die fehlerhaften Dokumente einen Vorschlag anhand des Fehletextes.
    /// </summary>
    /// <param name="issueKey">Fehlertext.</param>
    public void FindValuesForIssue(string issueKey)
    {
      // Wraps the whole run in a diagnostic scope tagged with the issue key.
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.FindValuesForIssue, issueKey))
      {
        // Only groups whose IssueKeys contain exactly this key are touched; all others keep their
        // current validation.
        foreach (DQToolFailureGroup relevantGroup in this.GetGroupsByIssueKey(issueKey))
        {
          // The first document stands for the whole group, so every group must hold at least one
          // document or the index throws.
          DQToolDocumentResult firstDocumentResult = relevantGroup.Documents[0];
          IDictionary<string, DQToolPropertyItem> incorrectData = firstDocumentResult.Validation.IncorrectData;
          // Marks the group as a text message rather than a proposal, which also means
          // SynchronizeGroupDocuments copies only the type and the error text, not the proposed
          // values.
          firstDocumentResult.Validation.ValidationType = DQToolValidationType.Text;
          // For any key other than the two link errors the type still becomes Text, but ErrorText
          // stays as it was.
          if (issueKey == Resources.IssueKeyFolderLinkError)
          {
            // The format receives the folder name first and the area name second; both keys must
            // exist in IncorrectData or the lookup throws KeyNotFoundException.
            firstDocumentResult.Validation.ErrorText = string.Format(Resources.DocumentErrorOrdner, incorrectData["ARP_ORDNER_BEZ"].Value, incorrectData["ARP_BEREICH_BEZ"].Value);
          }
          else if (issueKey == Resources.IssueKeyRegisterLinkError)
          {
            // Here the register name comes first and the folder name second.
            firstDocumentResult.Validation.ErrorText = string.Format(Resources.DocumentErrorOrdnerLink, incorrectData["ARP_REGISTER_BEZ"].Value, incorrectData["ARP_ORDNER_BEZ"].Value);
          }

          // Runs after ErrorText is set so that the other documents of the group receive the new
          // message.
          this.SynchronizeGroupDocuments(firstDocumentResult, relevantGroup);
        }
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Ordner- und Registerbezeichnung im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetRegisterProposedDataByFolderDescription(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetRegisterProposedDataByFolderDescription))
      {
        // Resolves a folder link from the incorrect register ID, register name and folder name;
        // int.Parse throws if the register ID is not numeric. The call is made before the guard
        // below, so it runs even when a register proposal already exists.
        int ordnerLink = this.SharedLayerAccess.GetOrdnerLinkByRegisterIdRegisterDescriptionAndFolderDescription(int.Parse(document.Validation.IncorrectData["ARP_REGISTER_ID"].Value), document.Validation.IncorrectData["ARP_REGISTER_BEZ"].Value, document.Validation.IncorrectData["ARP_ORDNER_BEZ"].Value);

        // An existing register proposal, by ID or by name, is kept; the method then adds nothing
        // and leaves ValidationType as it is.
        if (document.Validation.ProposedData.ContainsKey("ARP_REGISTER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_REGISTER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // The register ID is looked up by the incorrect register name within the resolved folder
        // link and stored as text, while the name itself is proposed unchanged.
        document.Validation.ProposedData.Add("ARP_REGISTER_ID", this.SharedLayerAccess.GetRegisterIdByBezAndFolderLink(document.Validation.IncorrectData["ARP_REGISTER_BEZ"].Value, ordnerLink).ToString());
        document.Validation.ProposedData.Add("ARP_REGISTER_BEZ", document.Validation.IncorrectData["ARP_REGISTER_BEZ"].Value);
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Ordnereingabe im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetRegisterProposedDataByFolderId(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetRegisterProposedDataByFolderId))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_REGISTER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_REGISTER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Keeps the incorrect register ID and proposes the name the data layer returns for it, so
        // only the name is corrected.
        document.Validation.ProposedData.Add("ARP_REGISTER_ID", document.Validation.IncorrectData["ARP_REGISTER_ID"].Value);
        document.Validation.ProposedData.Add("ARP_REGISTER_BEZ", this.SharedLayerAccess.GetRegisterBezById(document.Validation.IncorrectData["ARP_REGISTER_ID"].Value));
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Ordnereingabe und der Registereingabe im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetRegisterProposedDataByFolderIdAndRegisterBez(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetRegisterProposedDataByFolderIdAndRegisterBez))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_REGISTER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_REGISTER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Uses the incorrect folder ID as the folder link for the register-name lookup. For
        // example, folder ID "12" and register name "Invoices" propose the ID found for "Invoices"
        // under 12 and keep "Invoices" as the name. int.Parse throws on a non-numeric folder ID.
        document.Validation.ProposedData.Add("ARP_REGISTER_ID", this.SharedLayerAccess.GetRegisterIdByBezAndFolderLink(document.Validation.IncorrectData["ARP_REGISTER_BEZ"].Value, int.Parse(document.Validation.IncorrectData["ARP_ORDNER_ID"].Value)).ToString());
        document.Validation.ProposedData.Add("ARP_REGISTER_BEZ", document.Validation.IncorrectData["ARP_REGISTER_BEZ"].Value);
      }
    }

    /// <summary>
    /// Setzt die Registereingabe auf "Unbekanntes Register" im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void ResetRegister(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.ResetRegister))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_REGISTER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_REGISTER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Proposes register ID "0" and an empty name, whatever the document held.
        document.Validation.ProposedData.Add("ARP_REGISTER_ID", "0");
        document.Validation.ProposedData.Add("ARP_REGISTER_BEZ", string.Empty);
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Bereichseingabe im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetFolderProposedDataByAreaDescription(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetFolderProposedDataByAreaDescription))
      {
        // Resolves the area link from the incorrect folder ID and folder name before the guard, so
        // this lookup also runs when a folder proposal already exists.
        int bereichLink = this.SharedLayerAccess.GetBereichLinkByOrdnerIdAndDescription(int.Parse(document.Validation.IncorrectData["ARP_ORDNER_ID"].Value), document.Validation.IncorrectData["ARP_ORDNER_BEZ"].Value);

        if (document.Validation.ProposedData.ContainsKey("ARP_ORDNER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_ORDNER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Proposes the folder ID found for the incorrect folder name within that area link,
        // keeping the name as it stands.
        document.Validation.ProposedData.Add("ARP_ORDNER_ID", this.SharedLayerAccess.GetOrdnerIdByBez(document.Validation.IncorrectData["ARP_ORDNER_BEZ"].Value, bereichLink).ToString());
        document.Validation.ProposedData.Add("ARP_ORDNER_BEZ", document.Validation.IncorrectData["ARP_ORDNER_BEZ"].Value);
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Bereichsnummer im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetFolderProposedDataByAreaId(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetFolderProposedDataByAreaId))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_ORDNER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_ORDNER_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Keeps the incorrect folder ID and proposes the folder name the data layer returns for
        // it.
        document.Validation.ProposedData.Add("ARP_ORDNER_ID", document.Validation.IncorrectData["ARP_ORDNER_ID"].Value);
        document.Validation.ProposedData.Add("ARP_ORDNER_BEZ", this.SharedLayerAccess.GetOrdnerBezById(document.Validation.IncorrectData["ARP_ORDNER_ID"].Value));
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Ordner- und Registerbezeichnung im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    /// <param name="ordnerId">Die Nummer des Ordners.</param>
    private void SetFolderProposedDataByAreaDescriptionAndRegisterDescription(DQToolDocumentResult document, int ordnerId)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetFolderProposedDataByAreaDescriptionAndRegisterDescription))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_ORDNER_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_ORDNER_BEZ"))
        {
          return;
        }

        // The folder ID comes from the caller rather than the document, and only its name is
        // looked up; for example, ordnerId 12 proposes "12" with the name stored for folder 12.
        string ordnerBez = this.SharedLayerAccess.GetOrdnerBezById(ordnerId.ToString());

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        document.Validation.ProposedData.Add("ARP_ORDNER_ID", ordnerId.ToString());
        document.Validation.ProposedData.Add("ARP_ORDNER_BEZ", ordnerBez);
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Bereichseingabe im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetAreaProposedDataByAreaDescription(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetAreaProposedDataByAreaDescription))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_BEREICH_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_BEREICH_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // The area ID is looked up by the incorrect area name alone, with no parent link, and
        // stored as text.
        document.Validation.ProposedData.Add("ARP_BEREICH_ID", this.SharedLayerAccess.GetBereichIdByBez(document.Validation.IncorrectData["ARP_BEREICH_BEZ"].Value).ToString());
        document.Validation.ProposedData.Add("ARP_BEREICH_BEZ", document.Validation.IncorrectData["ARP_BEREICH_BEZ"].Value);
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Bereichsnummer im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    private void SetAreaProposedDataByAreaId(DQToolDocumentResult document)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetAreaProposedDataByAreaId))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_BEREICH_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_BEREICH_BEZ"))
        {
          return;
        }

        document.Validation.ValidationType = DQToolValidationType.Proposal;
        // Keeps the incorrect area ID and proposes the area name the data layer returns for it.
        document.Validation.ProposedData.Add("ARP_BEREICH_ID", document.Validation.IncorrectData["ARP_BEREICH_ID"].Value);
        document.Validation.ProposedData.Add("ARP_BEREICH_BEZ", this.SharedLayerAccess.GetBereichBezById(document.Validation.IncorrectData["ARP_BEREICH_ID"].Value));
      }
    }

    /// <summary>
    /// Setzt die Vorschlagsdaten ausgehend von der Ordner- und Registerbezeichnung im falschen Dokument.
    /// </summary>
    /// <param name="document">Das Dokument.</param>
    /// <param name="bereichId">Die Nummer des Bereichs.</param>
    private void SetAreaProposedDataByFolderDescriptionAndRegisterDescription(DQToolDocumentResult document, int bereichId)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SetAreaProposedDataByFolderDescriptionAndRegisterDescription))
      {
        if (document.Validation.ProposedData.ContainsKey("ARP_BEREICH_ID")
            || document.Validation.ProposedData.ContainsKey("ARP_BEREICH_BEZ"))
        {
          return;
        }

        // Unlike the other helpers, this one does not set ValidationType to Proposal, so the
        // document keeps whatever type it had.
        document.Validation.ProposedData.Add("ARP_BEREICH_ID", bereichId.ToString());
        document.Validation.ProposedData.Add("ARP_BEREICH_BEZ", this.SharedLayerAccess.GetBereichBezById(bereichId.ToString()));
      }
    }

    /// <summary>
    /// Ermittelt alle Fehlergruppen ausgehend vom Plug-In-Setup.
    /// </summary>
    /// <param name="issueKey">Der Fehlerschlüssel.</param>
    /// <returns>Die Liste der Fehlergruppen.</returns>
    private IList<DQToolFailureGroup> GetGroupsByIssueKey(string issueKey)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.GetGroupsByIssueKey, issueKey ?? ""))
      {
        // A null key is passed to Contains unchanged; only the recorder sees it replaced by an
        // empty string.
        return this.Groups.Where(g => g.IssueKeys.Contains(issueKey)).ToList();
      }
    }

    /// <summary>
    /// Ermittelt die Fehlergruppen bei Benutzerinteraktion.
    /// </summary>
    /// <returns>Die Liste der Fehlergruppen.</returns>
    private IList<DQToolFailureGroup> GetGroupsByUserInteraction()
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.GetGroupsByUserInteraction))
      {
        // Selects the groups whose first document still carries a text message, as
        // FindValuesForIssue leaves them; as there, every group must hold at least one document.
        return this.Groups.Where(g => g.Documents[0].Validation.ValidationType == DQToolValidationType.Text).ToList();
      }
    }

    /// <summary>
    /// Aktualisiert die Bereinigungsdaten der nicht angefassten Dokumente.
    /// </summary>
    /// <param name="document">Das Dokument mit seiner Validierung.</param>
    /// <param name="group">Die zum Dokument gehörende Gruppe.</param>
    private void SynchronizeGroupDocuments(DQToolDocumentResult document, DQToolFailureGroup group)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.SynchronizeGroupDocuments, string.Format("{0} - {1}", document, group)))
      {
        foreach (DQToolDocumentResult groupDocument in group.Documents)
        {
          // Documents are matched by Guid, so the source document is skipped, along with any other
          // document sharing its Guid.
          if (groupDocument.Guid != document.Guid)
          {
            // The type is always copied, so afterwards the whole group is either Text or Proposal.
            groupDocument.Validation.ValidationType = document.Validation.ValidationType;
            if (document.Validation.ValidationType != DQToolValidationType.Text)
            {
              // Existing proposals on the other documents are dropped first, so each one ends up
              // with exactly the source's keys and values and Add meets no duplicate key.
              groupDocument.Validation.ProposedData.Clear();
              foreach (var proposedData in document.Validation.ProposedData)
              {
                groupDocument.Validation.ProposedData.Add(proposedData.Key, proposedData.Value);
              }
            }

            // The error text is copied in both cases, even when it is null.
            groupDocument.Validation.ErrorText = document.Validation.ErrorText;
          }
        }
      }
    }

    /// <summary>
    /// Ermittelt temporäre Eingabewerte.
    /// </summary>
    /// <param name="fieldName">Der Bereichen des Eingabewerts.</param>
    /// <param name="document">Das dazugehörige Dokument.</param>
    /// <returns>Der temporäre Wert.</returns>
    private string GetTemporaryField(string fieldName, DQToolDocumentResult document)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Diagnostic, AutomaticCleanUpModule.GetTemporryField, string.Format("{0} - {1}", fieldName, document), null, null, fieldName, document))
      {
        // Prefers a proposed value over the incorrect one. For example, with
        // ProposedData["ARP_ORDNER_ID"] = "12" and an IncorrectData value of "7", the result is
        // "12". If neither dictionary holds the field, the IncorrectData lookup throws.
        string tempField = document.Validation.ProposedData.ContainsKey(fieldName) ? document.Validation.ProposedData[fieldName] : document.Validation.IncorrectData[fieldName].Value;
        scope.SetScopeReturnValue(tempField);
        return tempField;
      }
    }
  }
}
