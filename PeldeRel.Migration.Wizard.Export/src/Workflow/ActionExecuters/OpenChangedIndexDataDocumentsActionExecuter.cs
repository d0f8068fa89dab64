/*
 * Shows a modal list dialog of the errors in the error report's changed-index-data collection
 * whose ErrorType equals the one passed as the action parameter. Execute creates a child
 * ListMicropartWorkItem, gives it a configuration, then the rows, and shows it last. The
 * configuration holds title, caption, top hint, one close button, eight columns and grouping. A
 * change reason of VorgangsmappenLinkNichtUebernommen switches the caption and top hint to the
 * structure-change texts, while the window title stays the same. Every text comes from the
 * injected ResourceDataManager, which must be set before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	public class OpenChangedIndexDataDocumentsActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Caches for the two archive labels in the last column; the properties below fill them on
		/// first use and reuse them for every row and every later Execute on this instance.
		/// </summary>
		private string _archiveDocumentText;
		private string _archiveInvoiceText;

		private string ArchiveDocumentText => _archiveDocumentText ?? (_archiveDocumentText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveDocumentText", "PeldeRel.Migration.Wizard.Export.Resources"));

		private string ArchiveInvoiceText => _archiveInvoiceText ?? (_archiveInvoiceText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveInvoiceText", "PeldeRel.Migration.Wizard.Export.Resources"));

		[ServiceDependency]
		public IResourceDataManager ResourceDataManager
		{
			get;
			set;
		}

		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
			// The parameter must be a MigrationErrorType: a value of another type makes the cast
			// throw, and a null parameter ends in an exception when ChangeReason is read.
			MigrationErrorType migrationErrorType = (MigrationErrorType)parameter;
			bool structureChanged = migrationErrorType.ChangeReason == MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen;
			listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration(structureChanged));
			// The error report is reached through the parent work item as WorkItemBase; a missing
			// report yields an empty list rather than an error.
			listMicropartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>().MigrationErrorReportWorkItem.Report, migrationErrorType));
			listMicropartWorkItem.ShowDialog();
		}

		private ListMicropartConfiguration CreateListMicroPartConfiguration(bool structureChanged)
		{
			string caption = structureChanged ? ResourceDataManager.Get<string>("ChangedStructureDetailsCaptionText", "PeldeRel.Migration.Wizard.Export.Resources") : ResourceDataManager.Get<string>("ChangedIndexDetailsCaptionText", "PeldeRel.Migration.Wizard.Export.Resources");
			string topHint = structureChanged ? ResourceDataManager.Get<string>("ChangedStructureDetailsTopHintText", "PeldeRel.Migration.Wizard.Export.Resources") : ResourceDataManager.Get<string>("ChangedIndexDetailsTopHintText", "PeldeRel.Migration.Wizard.Export.Resources");
			return new ListMicropartConfiguration
			{
				WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ChangedIndexDataDocuments",
				WindowTitle = ResourceDataManager.Get<string>("ChangedIndexDetailsTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Caption = caption,
				TopHint = topHint,
				Buttons = CreateButtonConfiguration(),
				Columns = CreateDataColumns(),
				GroupedColumns = CreateGroupedColumns()
			};
		}

		private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
		{
			ButtonsFlowControlItem item = new ButtonsFlowControlItem
			{
				Key = "CloseDialog",
				Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Enabled = true,
				Visible = true
			};
			return new List<ButtonsFlowControlItem>
			{
				item
			};
		}

		/// <summary>
		/// Builds one row per matching error, and the eight cells must stay in the order of the
		/// eight columns from CreateDataColumns. For example, an error with IsBeleg true and
		/// ChangeReason ArpNichtUebernommen2 gets the shared Arp reason text in cell 2 and the
		/// invoice label in cell 7.
		/// </summary>
		private IList<ListMicropartDataEntry> CreateDataEntries(MigrationErrorReport migrationErrorReport, MigrationErrorType migrationErrorType)
		{
			IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();
			// A null report and a null DocumentsIndexDataChanged list both return the empty list,
			// so the dialog then shows no rows.
			if (migrationErrorReport?.DocumentsIndexDataChanged == null)
			{
				return dataEntries;
			}
			// Only errors whose ErrorType compares equal with == to the requested type are listed;
			// all others in the collection are skipped.
			foreach (MigrationError migrationError in migrationErrorReport.DocumentsIndexDataChanged.Where((MigrationError x) => x.ErrorType == migrationErrorType))
			{
				ListMicropartDataEntry listMicropartDataEntry = new ListMicropartDataEntry
				{
					RowData = new object[8]
				};
				listMicropartDataEntry.RowData[0] = migrationError.DocumentIdClassic;
				listMicropartDataEntry.RowData[1] = migrationError.Description;
				// Reason and comment are both derived from the same ChangeReason;
				// GetChangedIndexDataComment replaces the stored comment for two reasons that get
				// no reason text.
				listMicropartDataEntry.RowData[2] = GetChangedIndexDataReason(migrationError.ErrorType.ChangeReason);
				listMicropartDataEntry.RowData[3] = GetChangedIndexDataComment(migrationError.ErrorType.ChangeReason, migrationError.Comment);
				listMicropartDataEntry.RowData[4] = migrationError.ClientId;
				listMicropartDataEntry.RowData[5] = migrationError.ClientName;
				listMicropartDataEntry.RowData[6] = migrationError.Area;
				listMicropartDataEntry.RowData[7] = (migrationError.IsBeleg ? ArchiveInvoiceText : ArchiveDocumentText);
				dataEntries.Add(listMicropartDataEntry);
			}
			return dataEntries;
		}

		private IList<ListMicropartColumn> CreateDataColumns()
		{
			return new List<ListMicropartColumn>
			{
				new ListMicropartColumn
				{
					// The first column is declared as int and holds DocumentIdClassic; the other
					// columns carry only a header text.
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnDocumentIdText", "PeldeRel.Migration.Wizard.Export.Resources"),
					Type = typeof(int)
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnSubjectText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnReasonText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnCommentText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientIdText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientNameText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnAreaText", "PeldeRel.Migration.Wizard.Export.Resources")
				},
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnArchiveText", "PeldeRel.Migration.Wizard.Export.Resources")
				}
			};
		}

		/// <summary>
		/// Maps a change reason to its localized reason text, and both Arp reasons share one text.
		/// Any reason not listed, including RegisterNichtUebernommen and OrdnerNichtUebernommen,
		/// returns an empty reason; those two get a fixed comment instead. The default label sits
		/// between cases, but C# switch matching does not depend on case order.
		/// </summary>
		private string GetChangedIndexDataReason(MigrationErrorChangeReason migrationErrorChangeReason)
		{
			string resourceKey;
			switch (migrationErrorChangeReason)
			{
			case MigrationErrorChangeReason.RevisionNichtUebernommen:
				resourceKey = "ErrorDetailsChangeReasonsRevisionNichtUebernommenText";
				break;
			case MigrationErrorChangeReason.WiedervorlageNichtUebernommen:
				resourceKey = "ErrorDetailsChangeReasonsWiedervorlageNichtUebernommenText";
				break;
			case MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen:
				resourceKey = "ErrorDetailsChangeReasonsVorgangsmappenLinkNichtUebernommen";
				break;
			case MigrationErrorChangeReason.StrukturElementNichtExportiert:
				resourceKey = "ErrorDetailsChangeReasonsStrukturElementNichtExportiertText";
				break;
			default:
				return string.Empty;
			case MigrationErrorChangeReason.ArpNichtUebernommen:
			case MigrationErrorChangeReason.ArpNichtUebernommen2:
				resourceKey = "ErrorDetailsChangeReasonsArpNichtUebernommenText";
				break;
			}
			return ResourceDataManager.Get<string>(resourceKey, "PeldeRel.Migration.Wizard.Export.Resources");
		}

		/// <summary>
		/// For RegisterNichtUebernommen and OrdnerNichtUebernommen a fixed localized text replaces
		/// the stored comment. Every other reason passes the error's own comment through unchanged,
		/// null included.
		/// </summary>
		private string GetChangedIndexDataComment(MigrationErrorChangeReason migrationErrorChangeReason, string comment)
		{
			if (migrationErrorChangeReason == MigrationErrorChangeReason.RegisterNichtUebernommen)
			{
				return ResourceDataManager.Get<string>("ErrorDetailsChangeCommentRegisterText", "PeldeRel.Migration.Wizard.Export.Resources");
			}
			if (migrationErrorChangeReason == MigrationErrorChangeReason.OrdnerNichtUebernommen)
			{
				return ResourceDataManager.Get<string>("ErrorDetailsChangeCommentOrdnerText", "PeldeRel.Migration.Wizard.Export.Resources");
			}
			return comment;
		}

		private List<string> CreateGroupedColumns()
		{
			return new List<string>
			{
				ResourceDataManager.Get<string>("", "PeldeRel.Migration.Wizard.Export.Resources")
			};
		}
	}
}
