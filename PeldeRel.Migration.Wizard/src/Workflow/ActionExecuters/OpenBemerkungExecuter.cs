/*
 * Lists the documents whose remark was shortened during migration. Execute first refreshes the
 * post-migration report held by the parent work item. It then creates a child
 * ListMicropartWorkItem and gives it a configuration of window texts, a single close button and
 * four columns. It fills that work item with one row per affected document from the refreshed
 * report and shows it. All visible texts come from the wizard resource set through the injected
 * ResourceDataManager, which must be set before Execute runs.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class OpenBemerkungExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Filled by the service container through the ServiceDependency attribute; every text lookup
    /// in this class goes through it, so until injection it is null and any lookup would fail.
    /// </summary>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      var migrationWorkItem = parentWorkItem.As<WorkItemBase>();
      // Refreshed before the rows are built because CreateDataEntries reads Report from this same
      // PostMigrationReportWorkItem; without it the list would show whatever the report held at
      // its last update.
      migrationWorkItem.PostMigrationReportWorkItem.UpdateReport();

      var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

      listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
      listMicropartWorkItem.SetDataEntries(CreateDataEntries(migrationWorkItem));

      listMicropartWorkItem.ShowDialog();
    }

    private ListMicropartConfiguration CreateListMicroPartConfiguration()
    {
      return new ListMicropartConfiguration
      {
        WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.Bemerkung",
        WindowTitle = ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", "PeldeRel.Migration.Wizard.Resources"),
        Caption = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        TopHint = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
        Buttons = CreateButtonConfiguration(),
        Columns = CreateDataColumns()
      };
    }

    private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
    {
      var closeDialogItem = new ButtonsFlowControlItem
      {
        Key = "CloseDialog",
        Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
        Enabled = true,
        Visible = true
      };

      return new List<ButtonsFlowControlItem>
      {
        closeDialogItem
      };
    }

    /// <summary>
    /// The four headers are positional and must stay in the same order as the four values in each
    /// RowData array built by CreateDataEntries: classic document number, description, client
    /// number, client name.
    /// </summary>
    private IList<ListMicropartColumn> CreateDataColumns()
    {
      return new List<ListMicropartColumn>
      {
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnDocumentIdClassicText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnSubjectText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnClientNrText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnClientNameText", "PeldeRel.Migration.Wizard.Resources")
        }
      };
    }

    /// <summary>
    /// Builds one row per entry of DocumentsWithBemerkungMoreThanMaxLenChars, in the collection's
    /// order; for example three such documents give three rows of four cells each, and an empty
    /// collection gives an empty list, so the dialog opens without rows.
    /// </summary>
    private IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
    {
      IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

      foreach (var documentWithShortenBemerkung in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentsWithBemerkungMoreThanMaxLenChars)
      {
        var dataEntry = new ListMicropartDataEntry
        {
          RowData = new object[]
          {
            documentWithShortenBemerkung.DocumentNrClassic,
            documentWithShortenBemerkung.Description,
            documentWithShortenBemerkung.ClientNr,
            documentWithShortenBemerkung.ClientName
          }
        };
        dataEntries.Add(dataEntry);
      }

      return dataEntries;
    }
  }
}
