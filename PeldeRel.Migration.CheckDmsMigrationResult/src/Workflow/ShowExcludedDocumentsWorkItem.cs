/*
 * Shows the documents the migration excluded, to administrators only. A user who is not an admin
 * gets a warning box, and nothing else opens. For an admin, the excluded list, the button flags
 * and the headline go into State, and the shared document list smart part opens in a new SDI
 * workspace. That workspace is named by a fresh GUID, so every call opens its own window.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Base.Interface.Business.Access;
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
  [WorkItem( typeof ( IShowExcludedDocumentsWorkItem ) )]
  // ReSharper disable once UnusedMember.Global
  public class ShowExcludedDocumentsWorkItem : UIWorkItem, IShowExcludedDocumentsWorkItem
  {
    # region ### members ###

    private ISmartPartManager _smartPartManager;
    private IWorkspaceManager _workspaceManager;
    private IResourceDataManager _resourceDataManager;
    private INukoManager _nukoManager;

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

    private INukoManager NukoManager
    {
      get { return _nukoManager ?? (_nukoManager = Services.Get<INukoManager>(true)); }
    }

    private IResourceDataManager ResourceDataManager
    {
      get { return _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true)); }
    }

    # endregion

    # region ### methods ###

    public void RunShowExcludedDocuments(RemoteCheckMigrationReport checkMigrationReport)
    {
      Guard.ArgumentNotNull(checkMigrationReport, nameof(checkMigrationReport));

      // The role is checked before State is touched, so a refused call leaves no list behind.
      if (!NukoManager.IsAdminRole())
      {
        ShowNotBrvAdminMsgBox();
        return;
      }

      IReadOnlyList<RemoteDmsClassicRepositoryEntry> documentList = checkMigrationReport.ExcludedDocumentList;

      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.DocumentList"] = documentList;
      // The save button stays hidden because this work item has no save routine; the missing
      // documents work item is the one that writes its list as XML.
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SaveButtonVisible"] = false;
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.PrintButtonVisible"] = true;
      State["PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.HeadlineDocumentList"] = ResourceDataManager.Get<string>("ExcludedDocumentListHeadlineText");

      // The State entries above are in place before the document list smart part is added below,
      // and that part serves this list as well.
      IWorkspace workspace = WorkspaceManager.AddNewWorkspace(
        Guid.NewGuid().ToString(),
        "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
        this);

      ISmartPart missingDocumentsSmartPart = 
        SmartPartManager.AddNewSmartPart(
          "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart",
          "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart",
          this);
      workspace.Show(missingDocumentsSmartPart);
    }

    #endregion

    /// <summary>
    /// Both the text and the caption come from resources; the modal box returns once the user
    /// confirms with OK.
    /// </summary>
    private void ShowNotBrvAdminMsgBox()
    {
      MessageBox.Show(ResourceDataManager.Get<string>("AccessDeniedMessageForShowExcludedDocuments"),
        ResourceDataManager.Get<string>("ApplicationName"), MessageBoxButtons.OK,
        MessageBoxIcon.Warning);

    }
  }
}
