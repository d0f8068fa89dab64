/*
 * Deletes a document status by first moving its documents to a chosen target status. OnRunStarted
 * opens a window with the delete view and places a clone of the selected status in work item
 * state. SaveEntry and Close are the public entry points, and both end by terminating the work
 * item. SaveEntry reads the target status from state and re-tags the affected documents on a
 * BackgroundWorker while a waiting progress shows counts and handles cancel questions. When the
 * run completes, the status is deleted if no document still carries it; otherwise it is
 * deactivated and a failure report is opened, and dependent filters go to a filter update work
 * item through temporarily registered dependencies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Services;
using PeldeRel.Configuration.Interface.Waiting;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Interface;

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
	using OpCodes = PeldeRel.Configuration.Interface.OpCodes;

	[WorkItem("PeldeRel.Configuration.Workflow.DokumentstatusDeleteWorkItem")]
	public sealed class DokumentstatusDeleteWorkItem : UIWorkItem
	{
		/// <summary>
		/// View created in OnRunStarted; its platform object identifies which closing smart part
		/// ends this work item, and it serves as owner when the progress is shown.
		/// </summary>
		private ISmartPart smartPart;

		/// <summary>
		/// Created in OnInitialized inside Items, so the same instance is published on activation,
		/// deactivation and termination.
		/// </summary>
		private DokumentstatusDeleteActionContext actionContext;

		/// <summary>
		/// Resolved from the row key with ReturnNull, so it is null when nothing registered that
		/// key.
		/// </summary>
		private readonly IStatus selectedStatus;

		/// <summary>
		/// Stays null when the new workspace is not an IShellWorkspace; every use checks for that.
		/// </summary>
		private IShellWorkspace shellWorkspace;

		/// <summary>
		/// One worker instance per work item; SaveEntry attaches its handlers to it and
		/// WaitingProgressCanceled calls CancelAsync on it.
		/// </summary>
		private readonly BackgroundWorker worker = new BackgroundWorker();

		[EventPublication("topic://IActionManager/ActivateActionContext")]
		public event EventHandler<ActionContextEventArgs> ActivateActionContext;

		[EventPublication("topic://IActionManager/DeactivateActionContext")]
		public event EventHandler<ActionContextEventArgs> DeactivateActionContext;

		[EventPublication("topic://IActionManager/RemoveActionContext")]
		public event EventHandler<ActionContextEventArgs> RemoveActionContext;

		private ISaperionAccessController SaperionAccessController{ get; set; }

		private IDmsDataManger DmsDataManger{ get; set; }

		/// <summary>
		/// Receives the selected status through the same named-dependency mechanism this class uses
		/// later to pass values to its child work items.
		/// </summary>
		public DokumentstatusDeleteWorkItem([Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusSelectedRow", NotPresentBehavior=NotPresentBehavior.ReturnNull)] IStatus selectedStatus, [ServiceDependency] ISaperionAccessController saperionAccessController, [ServiceDependency] IDmsDataManger dmsDataManger)
		{
			this.selectedStatus = selectedStatus;
			SaperionAccessController = saperionAccessController;
			DmsDataManger = dmsDataManger;
		}

		protected override void OnInitialized()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
			{
				base.OnInitialized();
				// The action context is owned by the Items collection, which ties its lifetime to
				// this work item.
				actionContext = base.Items.AddNew<DokumentstatusDeleteActionContext>();
			}
		}

		protected override void OnRunStarted()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
			{
				base.OnRunStarted();
				IWorkspaceManager workspaceManager = base.Services.Get<IWorkspaceManager>();
				// A fresh GUID name gives each delete dialog its own SDI workspace, so several can
				// exist side by side.
				shellWorkspace = workspaceManager.AddNewWorkspace(Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;
				if (shellWorkspace != null)
				{
					((Form)shellWorkspace.MainWindow.PlatformObject).Name = "DokumentstatusDeleteView";
					shellWorkspace.SmartPartClosing += ShellWorkspaceSmartPartClosing;
				}
				smartPart = base.Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(), "PeldeRel.Configuration.Presentation.DokumentstatusDeleteView", this);
				// The view gets a clone under this state key, not the selected row instance
				// itself.
				base.State["PeldeRel.Configuration.DokumentstatusDeleteSelectedData"] = ((ICloneable)selectedStatus).Clone();
				// Show only when both the workspace and the view exist; otherwise the work item
				// runs without a visible window.
				if (shellWorkspace != null && smartPart != null)
				{
					shellWorkspace.Show(smartPart);
				}
			}
		}

		protected override void OnActivated()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "OnActivated", "PeldeRel.Configuration", this))
			{
				base.OnActivated();
				// Each lifecycle step publishes its matching action manager topic with the same
				// context, so activation, deactivation and removal stay paired.
				this.ActivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
			}
		}

		protected override void OnDeactivated()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
			{
				base.OnDeactivated();
				this.DeactivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
			}
		}

		protected override void OnTerminated()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "OnTerminated", "PeldeRel.Configuration", this))
			{
				base.OnTerminated();
				this.RemoveActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
			}
		}

		private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
			{
				// Ignores other smart parts in the workspace. It also skips an already terminated
				// work item, because Terminate in SaveEntry or Close can close the window and
				// re-enter here.
				if (e.SmartPart != ((IWindow)smartPart).PlatformObject || base.Status == WorkItemStatus.Terminated)
				{
					return;
				}
				base.Terminate();
			}
		}

		public void SaveEntry()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "SaveNewEntry", "PeldeRel.Configuration", this))
			{
				// This is the target status that documents are moved to. When
				// the view stored none, nothing is changed and the work item just terminates.
				IStatus targetStatus = base.State["PeldeRel.Configuration.DokumentstatusDeleteDocsMoveTo"] as IStatus;
				List<IReturnFailChanges> errorList = new List<IReturnFailChanges>();
				if (targetStatus != null)
				{
					// The delete window is hidden so that only the progress dialog remains while
					// documents are processed.
					if (shellWorkspace != null)
					{
						((Form)shellWorkspace.MainWindow.PlatformObject).Visible = false;
					}
					// Queried once before the worker starts; its Count is later reported as the
					// total number of documents, e.g. "10".
					IList<string> dokuNrList = DmsDataManger.ExistDocumentsWithDokumentstatus(selectedStatus);
					using (IWaitingProgress waitingProgress = base.Services.Get<IWaitingManager>().AddNewWaitingProgress(this))
					{
						worker.WorkerSupportsCancellation = true;
						// DoWork runs on a thread-pool thread. The out argument replaces the
						// captured errorList, so the completion handler sees the list filled by
						// ChangeStatusInDocuments, not the empty one from above.
						worker.DoWork += delegate
						{
							ChangeStatusInDocuments(dokuNrList, targetStatus, waitingProgress, out errorList);
						};
						// With a Windows Forms synchronization context, this handler runs back on
						// the thread that called RunWorkerAsync, so it can open further work
						// items.
						worker.RunWorkerCompleted += delegate(object completedSender, RunWorkerCompletedEventArgs completedArgs)
						{
							waitingProgress.Close();
							if (completedArgs.Error != null)
							{
								MessageBox.Show(completedArgs.Error.Message);
							}
							// Re-queries instead of trusting errorList, so documents skipped after
							// a cancel also count as remaining.
							IList<string> list = DmsDataManger.ExistDocumentsWithDokumentstatus(selectedStatus);
							// Deletion happens only when no document still carries the status.
							if (list.Count == 0)
							{
								DmsDataManger.DeleteDokumentstatus(selectedStatus);
								// Filters whose Document.DokuStatus condition uses the old status
								// name are handed to the filter update work item.
								if (base.Services.Get<IDmsDataManger>().GetFilterWhereStatusChange("Document.DokuStatus", selectedStatus.StatusBez).Count > 0)
								{
									// The values are registered under named keys so the child work
									// item can resolve them, and they are unregistered right after
									// Run returns.
									DependencyResolutionLocatorKey oldStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusFilterUpdateOldStatus", selectedStatus);
									DependencyResolutionLocatorKey newStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusFilterUpdateNewStatus", targetStatus);
									DependencyResolutionLocatorKey isDeleteProcessKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusIsDeleteProcessStatus", "1");
									base.WorkItems.AddNew<DokumentstatusFilterUpdateWorkItem>("PeldeRel.Configuration.Workflow.DokumentstatusFilterUpdateWorkItem").Run();
									base.Items.UnregisterDependency(oldStatusKey);
									base.Items.UnregisterDependency(isDeleteProcessKey);
									base.Items.UnregisterDependency(newStatusKey);
								}
							}
							else
							{
								// A cancelled run gets one extra entry with DokuNr "0", so the
								// report shows the abort alongside per-document failures.
								if (waitingProgress.IsCanceled)
								{
									// The entry is added to the list produced by the worker, since
									// the out argument has already replaced the original.
									errorList.Add(new ReturnFailChanges
									{
										DokuNr = "0",
										Error = ErrorType.DOKUMENTSTATUS_LOESCHANFORDERUNG_ABBRUCH
									});
								}
								base.Services.Get<IDmsDataManger>().DeactivateDokumentstatus(selectedStatus);
								DependencyResolutionLocatorKey oldStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusChangesFailOldStatus", selectedStatus);
								DependencyResolutionLocatorKey newStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusChangesFailNewStatus", targetStatus);
								// Both counts are passed as strings. For example, 10 documents
								// with 3 still on the old status give "3" here and "10" as the
								// total.
								DependencyResolutionLocatorKey failedCountKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusChangesFailCountOfFailedDocuments", list.Count.ToString());
								DependencyResolutionLocatorKey errorListKey = base.Items.RegisterDependency(typeof(List<IReturnFailChanges>), "DependencyResolutionLocatorKey.DokumentstatusChangesFailErrorList", errorList);
								DependencyResolutionLocatorKey documentCountKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusChangesFailCountOfDocumentsKey", dokuNrList.Count.ToString());
								DependencyResolutionLocatorKey isDeleteProcessKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusFailedIsDeleteProcessStatus", "1");
								base.WorkItems.AddNew<DokumentstatusChangesFailWorkItem>("PeldeRel.Configuration.Workflow.DokumentstatusChangesFailWorkItem").Run();
								base.Items.UnregisterDependency(oldStatusKey);
								base.Items.UnregisterDependency(newStatusKey);
								base.Items.UnregisterDependency(failedCountKey);
								base.Items.UnregisterDependency(errorListKey);
								base.Items.UnregisterDependency(documentCountKey);
								base.Items.UnregisterDependency(isDeleteProcessKey);
								// Filters are updated even on partial failure, this time with
								// failure flags and the same two counts.
								if (base.Services.Get<IDmsDataManger>().GetFilterWhereStatusChange("Document.DokuStatus", selectedStatus.StatusBez).Count > 0)
								{
									// The same local variables are reused for new registrations
									// because the previous keys were already unregistered.
									oldStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusFilterUpdateOldStatus", selectedStatus);
									newStatusKey = base.Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.DokumentstatusFilterUpdateNewStatus", targetStatus);
									isDeleteProcessKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusIsDeleteProcessStatus", "1");
									DependencyResolutionLocatorKey isFailedProcessKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusFailedIsFailedProcess", "1");
									failedCountKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusFilterFailCountOfFailedDocuments", list.Count.ToString());
									documentCountKey = base.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.DokumentstatusFilterFailCountOfDocumentsKey", dokuNrList.Count.ToString());
									base.WorkItems.AddNew<DokumentstatusFilterUpdateWorkItem>("PeldeRel.Configuration.Workflow.DokumentstatusFilterUpdateWorkItem").Run();
									base.Items.UnregisterDependency(oldStatusKey);
									base.Items.UnregisterDependency(isDeleteProcessKey);
									base.Items.UnregisterDependency(newStatusKey);
									base.Items.UnregisterDependency(isFailedProcessKey);
									base.Items.UnregisterDependency(documentCountKey);
									base.Items.UnregisterDependency(failedCountKey);
								}
							}
						};
						// If no progress could be created, the worker never starts and SaveEntry
						// just terminates.
						if (waitingProgress != null)
						{
							// The Canceled handler is attached before the worker starts, so a
							// cancel at any point reaches WaitingProgressCanceled.
							waitingProgress.Canceled += WaitingProgressCanceled;
							worker.RunWorkerAsync();
							// The view is passed as the owner; the "as" cast yields null if the
							// smart part is not a Control.
							waitingProgress.Show(smartPart as System.Windows.Forms.Control);
						}
					}
				}
				// Runs on every path, including when no target status was chosen.
				base.Terminate();
			}
		}

		private void ChangeStatusInDocuments(IList<string> dokuNrList, IStatus status, IProgress progress, out List<IReturnFailChanges> errorList)
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "ChangeStatusInDocuments", "PeldeRel.Configuration", this))
			{
				// Always starts from an empty list, so entries come only from this run.
				errorList = new List<IReturnFailChanges>();
				int processedCount = 0;
				foreach (string item in dokuNrList)
				{
					// While a cancel question is open, the worker polls once per second until it
					// is answered. A Yes clears IsCanceled and processing resumes with the current
					// document.
					while (progress.IsCanceled)
					{
						DmsRecorder.Record(Reasons.Start, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "Warten ...");
						System.Threading.Thread.Sleep(1000);
						if (progress.IsQuestionAnswered)
						{
							break;
						}
					}
					// After a confirmed cancel, IsCanceled stays true, so each remaining document
					// is skipped without counting progress. Each skip still waits one second
					// before the answered check breaks the loop.
					if (progress.IsCanceled)
					{
						continue;
					}
					// Set on every iteration to the full list size, so the bar scale matches the
					// count shown in the text.
					progress.Maximum = dokuNrList.Count;
					// Empty document numbers are not sent to the controller, but they still
					// advance the counter and the bar.
					if (!string.IsNullOrEmpty(item))
					{
						SaperionAccessController.ChangeDokuStatusForDocument(status.StatusBez, item, out IReturnFailChanges returnValue);
						// Only results that name a document are kept as failures; a null result or
						// an empty DokuNr counts as success.
						if (returnValue != null && !string.IsNullOrEmpty(returnValue.DokuNr))
						{
							errorList.Add(returnValue);
						}
					}
					processedCount++;
					// For example, after the third of ten documents the text reads "3 von 10
					// Dokumenten sind bearbeitet".
					progress.Text = processedCount + " von " + progress.Maximum.ToString() + " Dokumenten sind bearbeitet";
					progress.PerformStep();
				}
			}
		}

		private void WaitingProgressCanceled(object sender, EventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "WaitingProgressCanceled", "PeldeRel.Configuration", this))
			{
				// A Yes answer continues processing; any other answer stops the remaining
				// documents.
				IWaitingProgress waitingProgress = sender as IWaitingProgress;
				if (waitingProgress != null)
				{
					waitingProgress.IsQuestionAnswered = false;
				}
				MessageResult messageResult = base.Services.Get<IMessageManager>().Show<MessageResult>(this, "DMS90038");
				if (messageResult == MessageResult.TorderelYesButton && waitingProgress != null)
				{
					// Clearing IsCanceled and marking the question answered releases the worker's
					// wait loop so it proceeds normally.
					waitingProgress.IsCanceled = false;
					waitingProgress.IsQuestionAnswered = true;
				}
				else
				{
					if (waitingProgress != null)
					{
						// Marking the question answered while IsCanceled stays set makes the
						// worker skip all remaining documents.
						waitingProgress.IsQuestionAnswered = true;
					}
					// This sets the worker's cancellation request; the document loop itself stops
					// based on the progress flags set above.
					worker.CancelAsync();
				}
			}
		}

		public void Close()
		{
			using (DmsRecorder.RecordScope(Reasons.CloudEnterpriseUseCase, OpCodes.KonfigToolWorkflowModule.DokumentstatusDeleteWorkItem, "Close", "PeldeRel.Configuration", this))
			{
				// Ends the work item without changing any documents; the close handler then
				// ignores the resulting window close because the status is already Terminated.
				base.Terminate();
			}
		}
	}
}
