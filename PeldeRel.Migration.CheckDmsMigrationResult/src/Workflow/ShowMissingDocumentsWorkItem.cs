/*
 * Shows a list of documents missing after the migration and can save that list as XML.
 * RunShowMissingDocuments keeps the list in a field and in State, switches the save and print
 * buttons on, and opens the document list smart part in a new SDI workspace named by a GUID.
 * SaveAsErrorXml later writes the same list to a file.
 */
using System.Text;
using System.Xml;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ApplicationModel.Services;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Workflow
{
  [WorkItem( typeof ( IShowMissingDocumentsWorkItem ) )]
  // ReSharper disable once UnusedMember.Global
  public class ShowMissingDocumentsWorkItem : UIWorkItem, IShowMissingDocumentsWorkItem
  {
    # region ### members ###

    private ISmartPartManager _smartPartManager;
    private IWorkspaceManager _workspaceManager;
    private IResourceDataManager _resourceDataManager;
    private IReadOnlyList<RemoteDmsClassicRepositoryEntry> _missingDocumentList;

    # endregion

    # region ### properties ###

    private ISmartPartManager SmartPartManager
    {
      get { return _smartPartManager ?? (_smartPartManager = Services.Get<ISmartPartManager>(true)); }
    }

    private IWorkspaceManager WorkspaceManager
    {
      get { return _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true)); }
    }

    private IResourceDataManager ResourceDataManager
    {
      get { return _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true)); }
    }

    # endregion

    # region ### methods ###

    public void RunShowMissingDocuments(IReadOnlyList<RemoteDmsClassicRepositoryEntry> missingDocuments)
    {
      Guard.ArgumentNotNull(missingDocuments, nameof(missingDocuments));

      // Kept in a field because SaveAsErrorXml reads it; saving before this run finds the field
      // null, and the foreach throws NullReferenceException.
      _missingDocumentList = missingDocuments;

      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.DocumentList"] = _missingDocumentList;
      // Save is offered here because this work item can write the list through SaveAsErrorXml.
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SaveButtonVisible"] = true;
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.PrintButtonVisible"] = true;
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.HeadlineDocumentList"] = ResourceDataManager.Get<string>("MissingDocumentListHeadlineText");

      IWorkspace workspace = WorkspaceManager.AddNewWorkspace(
        System.Guid.NewGuid().ToString(),
        "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
        this);

      ISmartPart missingDocumentsSmartPart =
        SmartPartManager.AddNewSmartPart(
          "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart",
          "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart",
          this);
      workspace.Show(missingDocumentsSmartPart);
    }


    /// <summary>
    /// Writes one MigrationLog element per entry, in list order, under an ArrayOfMigrationLog root.
    /// The output goes to a UTF-8 file that XmlTextWriter creates or overwrites, and an empty list
    /// yields only the empty root. Leaving the using block disposes the writer, which closes the
    /// file.
    /// </summary>
    public void SaveAsErrorXml(string fileName)
    {
      using (
        var xmlTextWriter = new XmlTextWriter(fileName, Encoding.UTF8))
      {
        xmlTextWriter.WriteStartDocument();
        xmlTextWriter.WriteStartElement(@"ArrayOfMigrationLog");

        foreach (var missingEntry in _missingDocumentList)
        {
          xmlTextWriter.WriteStartElement(@"MigrationLog");

          xmlTextWriter.WriteStartElement(@"DokNr");
          xmlTextWriter.WriteString(missingEntry.DocumentId.ToString());
          xmlTextWriter.WriteEndElement();

          // Archive 1 marks Beleg and 2 marks Kammer; any other value leaves both false. Example:
          // DocumentId 4711 with Archive 2 gives DokNr 4711, Beleg false, Kammer true.
          bool missingRevisionDataIsBeleg = missingEntry.Archive == 1;
          xmlTextWriter.WriteStartElement(@"Beleg");
          xmlTextWriter.WriteString(missingRevisionDataIsBeleg ? "true" : "false");
          xmlTextWriter.WriteEndElement();

          bool missingRevisionDataIsKammer = missingEntry.Archive == 2;
          xmlTextWriter.WriteStartElement(@"Kammer");
          xmlTextWriter.WriteString(missingRevisionDataIsKammer ? "true" : "false");
          xmlTextWriter.WriteEndElement();

          xmlTextWriter.WriteEndElement();
        }

        // Closes the root element; the writer keeps its default formatting, so the output has no
        // indentation.
        xmlTextWriter.WriteEndElement();
      }
    }

    #endregion
  }
}
