/*
 * Runs a modal dialog for searching and picking a seminar. ShowDataBrowseDialog stores the
 * caller's context, builds a modal window layout, copies the filter, message and result list into
 * State, and shows the view in its SDI workspace. RefreshData first asks the seminar reader for a
 * count and loads rows only when the count lies between one and the context's CountThreshold;
 * otherwise it sets a message and binds an empty list. SetSelectedDataRow turns a picked grid row
 * into a full seminar DTO and stores it in the context. The view and workspace are created by the
 * Initialize overrides and released when the work item terminates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.Workflow.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using DataBrowseModule = Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog.DataBrowseModule;

namespace Torderel.PeldeRel.AppComponents.Workflow.DataBrowseDialog
{
	[WorkItem("Torderel.PeldeRel.AppComponents.DataBrowseDialog.SeminarDataBrowseWorkitem")]
	public class DataBrowseSeminarDialogWorkitem : DmsBaseMicropartWorkItem, IDataBrowseWorkitem
	{
		/// <summary>
		/// Created in InitializeSmartParts and InitializeWorkspaces and set to null on termination,
		/// so ShowDataBrowseDialog needs both Initialize overrides to have run first.
		/// </summary>
		private ISmartPart DataBrowseDialogView { get; set; }
		private IWorkspace DataBrowsedDialogWorkspace { get; set; }

		private IList<object> _seminarList;
		private string _tooManyRecordsFound;

		/// <summary>
		/// Set on every show. RefreshSeminarData reads its CountThreshold and SetSelectedDataRow
		/// writes into it, so both fail with a null reference if ShowDataBrowseDialog has not run
		/// yet.
		/// </summary>
		private BrowseDialogContextInfo ContextInfo { get; set; }

		/// <summary>
		/// Show Dialog at the given context
		/// </summary>
		public void ShowDataBrowseDialog(
			ref BrowseDialogContextInfo
			contextInfo)
		{
			try
			{
				// The context is stored before anything else because a refresh triggered from the
				// dialog reads its threshold.
				ContextInfo = contextInfo;
				ISmartPartInfo dataLayoutInfo = GetLayoutInfo();
				// Pushes the current message, filter and list into State before the view appears,
				// so it opens with the latest values.
				SetStateByContext();
				DataBrowsedDialogWorkspace.Show(ToSmartPartControl(DataBrowseDialogView), dataLayoutInfo);
			}
			catch (Exception exception)
			{
				// The bare throw rethrows after logging and keeps the original stack trace.
				DmsRecorder.RecordError(DataBrowseModule.ShowDataBrowseDialog, exception);
				throw;
			}
		}

		/// <summary>
		/// Returns the same title for every context.
		/// </summary>
		private string SetTitlebarByContext()
		{
			return "Lehrgang auswählen";
		}

		private void SetStateByContext()
		{
			State["Microparts.DataBrowsing.DataCount"] = TooManyRecordsFoundText;
			State["Microparts.DataBrowsing.Filter"] = Filter;
			State["Microparts.DataBrowsing.GridDataBinding"] = BrowseList;
		}

		/// <summary>
		/// get/set the Filter Text
		/// </summary>
		public string Filter { get; set; }
		/// <summary>
		/// get TitleBar Text
		/// </summary>
		public string TitleBar { get; set; }

		/// <summary>
		/// get/set the Message Text for There is too many records found
		/// </summary>
		public string TooManyRecordsFoundText
		{
			get
			{
				return _tooManyRecordsFound;
			}
			// The setter also mirrors the value into State, so a message change reaches the dialog
			// without another SetStateByContext call.
			set
			{
				_tooManyRecordsFound = value;
				State["Microparts.DataBrowsing.DataCount"] = _tooManyRecordsFound;
			}
		}

		/// <summary>
		/// List of Browseable Lehrgang
		/// </summary>
		public IList<object> BrowseList
		{
			get => _seminarList;
			// Only RefreshSeminarData assigns this, and each assignment republishes the list to
			// State for grid binding.
			private set
			{
				_seminarList = value;
				State["Microparts.DataBrowsing.GridDataBinding"] = _seminarList;
			}
		}

		/// <summary>
		/// method to refresh Database data
		/// </summary>
		/// <param name="filter"></param>
		public void RefreshData(string filter)
		{
			RefreshSeminarData(filter);
		}

		/// <summary>
		/// Set the Data to Microkernel Dto
		/// </summary>
		/// <param name="selectedData"></param>
		public void SetSelectedDataRow(object selectedData)
		{
			using (var recorderScope = DmsRecorder.RecordScope(Reasons.DataAccess, DataBrowseModule.SetSelectedDataRow,
					@"Setting Seminar Data to ContextInfo."))
			{

				try
				{
					// A null selection leaves any result already stored in ContextInfo unchanged.
					if (selectedData == null)
					{
						recorderScope.RecordInformation(@"SELECTEDDATA is <NULL> - returning.");
						return;
					}

					recorderScope.RecordInformation(@"Reading seminar DTO by GridSelection.");
					object seminarDto = GetDtoFromSelectedData(selectedData);

					// Null when the row is not an IBrowseSeminar or when no reader service is
					// registered.
					if(seminarDto == null)
					{
						recorderScope.RecordInformation(@"NO Seminar DTO FOUND! Returning.");
						return;
					}

					recorderScope.RecordInformation(string.Format(@"Setting DTO of type {0} at ContextInfo-Object.", seminarDto.GetType()));
					// Both values come from the same object, so ResultDtoType always matches
					// ResultDto.
					ContextInfo.ResultDto = seminarDto;
					ContextInfo.ResultDtoType = seminarDto.GetType();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(DataBrowseModule.SetSelectedDataRow, exception);
					throw;
				}
			}
		}

		/// <summary>
		/// Initializes the Workspace
		/// </summary>
		protected override void InitializeWorkspaces()
		{
			DataBrowsedDialogWorkspace = WorkspaceManager.AddNewWorkspace("Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);

			base.InitializeWorkspaces();
		}

		/// <summary>
		/// Initializes the SmartPartManager
		/// </summary>
		protected override void InitializeSmartParts()
		{
			DataBrowseDialogView = SmartPartManager.AddNewSmartPart("Microparts.DataBrowseDialogView", "Microparts.DataBrowseDialogView", this);
			base.InitializeSmartParts();
		}

		/// <summary>
		/// The view is released before the workspace, and then the base class finishes terminating.
		/// </summary>
		protected override void OnTerminating(CancelEventArgs args)
		{
			ReleaseSmartParts();
			ReleaseWorkspaces();
			base.OnTerminating(args);
		}

		#region Private Methods

		private void RefreshSeminarData(string filter)
		{
			using (var recorderScope = DmsRecorder.RecordScope(Reasons.DataAccess, DataBrowseModule.RefreshData, @"Refreshing seminar data"))
			{
				try
				{
					IDataBrowseSeminarReader dataBrowseSeminarReader = Services.Get<IDataBrowseSeminarReader>();
					IList<IBrowseSeminar> seminarBrowseList = new List<IBrowseSeminar>();

					// Without a reader the list stays empty and the message is left as it was.
					if (dataBrowseSeminarReader != null)
					{
						recorderScope.RecordInformation("SeminarReader created - getting count");
						int seminarCount = dataBrowseSeminarReader.GetSeminarCount(filter);

						// With a threshold of 100, a count of 40 loads the rows, 250 shows the
						// too-many message with an empty list, and 0 shows the no-results message.
						if (seminarCount > 0 && seminarCount <= ContextInfo.CountThreshold)
						{
							recorderScope.RecordInformation($"seminar count > 0 and < {seminarCount} - updating grid");
							UpdateDataCountMessage(seminarCount);
							seminarBrowseList = dataBrowseSeminarReader.ReadBrowseSeminars(filter);
						}
						else if (seminarCount > ContextInfo.CountThreshold)
						{
							UpdateDataCountMessage(seminarCount);
							seminarBrowseList = dataBrowseSeminarReader.GetEmptyList();
							recorderScope.RecordInformation($"Seminar count greater than threshold ({ContextInfo.CountThreshold}) - updating message only");
						}
						else
						{
							// -1 marks "no results" for UpdateDataCountMessage, and a zero or
							// negative count lands here.
							UpdateDataCountMessage(-1);
							seminarBrowseList = dataBrowseSeminarReader.GetEmptyList();
						}
					}

					// Seminars are cast to object so the list fits the IList<object> the grid
					// binds to.
					BrowseList = seminarBrowseList.Cast<object>().ToList();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(DataBrowseModule.RefreshData, exception);
					throw;
				}
			}
		}

		/// <summary>
		/// A count above the threshold selects the too-many text and -1 selects the no-results
		/// text. Any other value leaves the message null, which clears the text in State.
		/// </summary>
		private void UpdateDataCountMessage(int seminarCount)
		{
			string message = null;

			if (seminarCount > ContextInfo.CountThreshold)
			{
				message = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
			}

			if (seminarCount == -1)
			{
				message = "Die Suche hat keine Ergebnisse geliefert.";
			}

			TooManyRecordsFoundText = message;
		}

		private object GetDtoFromSelectedData(object selectedData)
		{
			if (!(selectedData is IBrowseSeminar))
			{
				return null;
			}

			return ReadSeminarDtoFromBrowseObject((IBrowseSeminar)selectedData);
		}

		private object ReadSeminarDtoFromBrowseObject(object selectedData)
		{
			// The null-conditional call makes a missing reader produce a null DTO instead of
			// throwing.
			return (Services.Get<IDataBrowseSeminarReader>())?.ReadSeminarByBrowseSeminar(selectedData as IBrowseSeminar);
		}

		private ISmartPartInfo GetLayoutInfo()
		{
			// The view's own WindowSmartPartInfo is used when it provides one. Otherwise a fixed
			// 1024x768 window without minimize or maximize boxes is built.
			WindowSmartPartInfo dataLayoutInfo = null;

			ISmartPartInfoProvider providerOfClientInfos = ToSmartPartControl(DataBrowseDialogView) as ISmartPartInfoProvider;

			if (providerOfClientInfos != null)
			{
				dataLayoutInfo = providerOfClientInfos.GetSmartPartInfo(typeof (WindowSmartPartInfo)) as WindowSmartPartInfo;
			}

			if (dataLayoutInfo == null)
			{
				dataLayoutInfo = new WindowSmartPartInfo
				{
					MinimizeBox = false,
					MaximizeBox = false,
					Size = new Size(1024, 768)
				};
			}

			// Modal and title are forced in both cases, so the view's layout cannot make the
			// dialog modeless.
			dataLayoutInfo.Modal = true;
			dataLayoutInfo.Title = SetTitlebarByContext();
			return dataLayoutInfo;
		}

		private void ReleaseSmartParts()
		{
			// The null checks here and in ReleaseWorkspaces make a repeated release do nothing.
			if(DataBrowseDialogView != null)
			{
				SmartPartManager.RemoveSmartPart(DataBrowseDialogView, this);
				DataBrowseDialogView = null;
			}
		}

		private void ReleaseWorkspaces()
		{
			if(DataBrowsedDialogWorkspace != null)
			{
				WorkspaceManager.RemoveWorkspace(DataBrowsedDialogWorkspace, this);
				DataBrowsedDialogWorkspace = null;
			}
		}

		#endregion
	}
}
