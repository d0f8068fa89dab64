/*
 * Lists the documents whose index data changed during migration, for the one error type passed in
 * as the parameter. Execute casts the parameter to MigrationErrorType and uses its ChangeReason to
 * choose the caption, top hint and instruction text. It then fills a child ListMicropartWorkItem
 * with the rows of the parent's MigrationErrorReportWorkItem report that match that error type.
 * Each row turns its change reason and comment into resource texts and labels its archive from
 * IsBeleg, using two texts loaded once per executer. All texts come from the wizard resource set
 * through the injected ResourceDataManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class OpenChangedIndexDataDocumentsActionExecuter : Base.Workflow.ActionExecuters.ActionExecuterBase
  {
    /// <summary>
    /// Cache for the two archive labels, filled on first read by the properties below so a long
    /// list does not look up the same text once per row.
    /// </summary>
    private string _archiveDocumentText;
    private string _archiveInvoiceText;

    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    private string ArchiveDocumentText
    {
      // A null lookup result is not stored, so the lookup repeats on the next read;
      // ArchiveInvoiceText works the same way.
      get { return _archiveDocumentText ?? (_archiveDocumentText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveDocumentText", "PeldeRel.Migration.Wizard.Resources")); }
    }

    private string ArchiveInvoiceText
    {
      get { return _archiveInvoiceText ?? (_archiveInvoiceText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveInvoiceText", "PeldeRel.Migration.Wizard.Resources")); }
    }

    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
      // The parameter must be a MigrationErrorType; any other value makes this cast, or the
      // ChangeReason read below, throw after the child work item exists but before it has a
      // configuration or rows.
      var errorType = (MigrationErrorType)parameter;

      listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration(errorType.ChangeReason));
      // The whole report is passed and filtered inside CreateDataEntries; a null Report yields an
      // empty list rather than an exception.
      listMicropartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>().MigrationErrorReportWorkItem.Report, errorType));

      listMicropartWorkItem.ShowDialog();
    }

    /// <summary>
    /// Only caption, top hint and instruction depend on the change reason; workspace key, title,
    /// button, columns and grouped columns are the same for every error type.
    /// </summary>
    private ListMicropartConfiguration CreateListMicroPartConfiguration(MigrationErrorChangeReason changeReason)
    {
      return new ListMicropartConfiguration
      {
        WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.IndexDataDocuments",
        WindowTitle = ResourceDataManager.Get<string>("ChangedIndexDetailsTitleText", "PeldeRel.Migration.Wizard.Resources"),
        Caption = GetCaption(changeReason),
        TopHint = GetTopHint(changeReason),
        InstructionText = GetInstructionText(changeReason),
        Buttons = CreateButtonConfiguration(),
        ColumnHeaderLineCount = 2,
        Columns = CreateDataColumns() ,
        GroupedColumns = CreateGroupedColumns()
      };
    }

    /// <summary>
    /// Only VorgangsmappenLinkNichtUebernommen gets the structure caption; every other reason falls
    /// to the index caption.
    /// </summary>
    private string GetCaption(MigrationErrorChangeReason changeReason)
    {
      var captionTextId = changeReason == MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen
        ? "ChangedStructureDetailsCaptionText"
        : "ChangedIndexDetailsCaptionText";

      return ResourceDataManager.Get<string>(captionTextId, "PeldeRel.Migration.Wizard.Resources");
    }

    private string GetTopHint(MigrationErrorChangeReason changeReason)
    {
      // Three outcomes: OrdnerNichtUebernommen and VorgangsmappenLinkNichtUebernommen each have
      // their own hint, and every other reason shares the general index hint.
      switch (changeReason)
      {
        case MigrationErrorChangeReason.OrdnerNichtUebernommen:
          {
            return ResourceDataManager.Get<string>("ChangedIndexDetailsTopHintFolderNotMigratedText", "PeldeRel.Migration.Wizard.Resources");
          }
        case MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen:
          {
            return ResourceDataManager.Get<string>("ChangedStructureDetailsTopHintText", "PeldeRel.Migration.Wizard.Resources");
          }
        default:
          {
            return ResourceDataManager.Get<string>("ChangedIndexDetailsTopHintText", "PeldeRel.Migration.Wizard.Resources");
          }
      }
    }

    /// <summary>
    /// Only OrdnerNichtUebernommen gets an instruction; for every other reason the configuration
    /// receives an empty string rather than null.
    /// </summary>
    private string GetInstructionText(MigrationErrorChangeReason changeReason)
    {
      switch (changeReason)
      {
        case MigrationErrorChangeReason.OrdnerNichtUebernommen:
          {
            return ResourceDataManager.Get<string>("ChangedIndexDetailsInstructionFolderNotMigratedText", "PeldeRel.Migration.Wizard.Resources");
          }
        default:
          {
            return string.Empty;
          }
      }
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
    /// Returns an empty list when the report or its DocumentsIndexDataChanged collection is null,
    /// so the dialog still opens, just without rows.
    /// </summary>
    private IList<ListMicropartDataEntry> CreateDataEntries(MigrationErrorReport migrationErrorReport, MigrationErrorType migrationErrorType)
    {
      IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

      if(migrationErrorReport?.DocumentsIndexDataChanged == null)
      {
        return dataEntries;
      }

      // Keeps only errors whose ErrorType equals the requested one, in collection order; for
      // example, if two of five changed documents have the requested type, two rows are built.
      foreach (var migrationError in migrationErrorReport.DocumentsIndexDataChanged.Where(x => x.ErrorType == migrationErrorType))
      {
        // The eight cells are positional and must match the eight columns of CreateDataColumns in
        // order: id, description, reason, comment, client id, client name, area, archive; IsBeleg
        // true picks the invoice archive label, otherwise the document archive label.
        var dataEntry = new ListMicropartDataEntry
        {
          RowData = new object[]
          {
            migrationError.DocumentIdClassic,
            migrationError.Description,
            GetChangedIndexDataReason(migrationError.ErrorType.ChangeReason),
            GetChangedIndexDataComment(migrationError.ErrorType.ChangeReason, migrationError.Comment),
            migrationError.ClientId,
            migrationError.ClientName,
            migrationError.Area,
            migrationError.IsBeleg ? ArchiveInvoiceText : ArchiveDocumentText
          }
        };
        dataEntries.Add(dataEntry);
      }

      return dataEntries;
    }

    private IList<ListMicropartColumn> CreateDataColumns()
    {
      return new List<ListMicropartColumn>
      {
        new ListMicropartColumn
        {
          // Only the id column is given a Type, int; the other columns set none here.
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnDocumentIdText", "PeldeRel.Migration.Wizard.Resources"),
          Type = typeof(int)
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnSubjectText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnReasonText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnCommentText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientIdText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientNameText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnAreaText", "PeldeRel.Migration.Wizard.Resources")
        },
        new ListMicropartColumn
        {
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnArchiveText", "PeldeRel.Migration.Wizard.Resources")
        }
      };
    }

    /// <summary>
    /// Maps a change reason to a resource id and looks that id up once at the end;
    /// OrdnerNichtUebernommen and RegisterNichtUebernommen share one text. For example,
    /// RegisterNichtUebernommen selects ErrorDetailsChangeReasonsArpNichtUebernommenText, which is
    /// then fetched from the wizard resources.
    /// </summary>
    private string GetChangedIndexDataReason(MigrationErrorChangeReason migrationErrorChangeReason)
    {
      string resourceId;
      switch (migrationErrorChangeReason)
      {
        case MigrationErrorChangeReason.StrukturElementNichtExportiert:
          resourceId = "ErrorDetailsChangeReasonsStrukturElementNichtExportiertText";
          break;
        case MigrationErrorChangeReason.StrukturElementNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsStrukturElementNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.RevisionNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsRevisionNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.OrdnerNichtUebernommen:
        case MigrationErrorChangeReason.RegisterNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsArpNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.WiedervorlageNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsWiedervorlageNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsVorgangsmappenLinkNichtUebernommen";
          break;
        case MigrationErrorChangeReason.DokumentInBereichMandantUebernommen:
          resourceId = "ErrorDetailsChangeReasonsDokumentInBereichMandantUebernommenText";
          break;
        case MigrationErrorChangeReason.DokumentInBereichAktenUebernommen:
          resourceId = "ErrorDetailsChangeReasonsDokumentInBereichAktenUebernommenText";
          break;
        case MigrationErrorChangeReason.PersonNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsPersonNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.SeminarNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsSeminarNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.EreignisNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsEreignisNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.AktenzeichenNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsAktenzeichenNichtUebernommenText";
          break;
        case MigrationErrorChangeReason.FundstelleNichtUebernommen:
          resourceId = "ErrorDetailsChangeReasonsFundstelleNichtUebernommenText";
          break;
        // Any reason not listed returns here without a lookup, which also keeps resourceId from
        // being read unassigned below.
        default:
          return String.Empty;
      }

      return ResourceDataManager.Get<string>(resourceId, "PeldeRel.Migration.Wizard.Resources");
    }

    /// <summary>
    /// For RegisterNichtUebernommen and OrdnerNichtUebernommen the stored comment is replaced by a
    /// fixed resource text; for every other reason the comment from the report is shown as it is,
    /// null included.
    /// </summary>
    private string GetChangedIndexDataComment(MigrationErrorChangeReason migrationErrorChangeReason, string comment)
    {
      if (migrationErrorChangeReason == MigrationErrorChangeReason.RegisterNichtUebernommen)
      {
        return ResourceDataManager.Get<string>("ErrorDetailsChangeCommentRegisterText", "PeldeRel.Migration.Wizard.Resources");
      }
      if (migrationErrorChangeReason == MigrationErrorChangeReason.OrdnerNichtUebernommen)
      {
        return ResourceDataManager.Get<string>("ErrorDetailsChangeCommentOrdnerText", "PeldeRel.Migration.Wizard.Resources");
      }

      return comment;
    }

    private List<string> CreateGroupedColumns()
    {
      return new List<string>
      {
        ResourceDataManager.Get<string>("", "PeldeRel.Migration.Wizard.Resources")
      };
    }
  }
}
