/*
 * Opens a modal dialog that lists the machines whose activation ended in one given state, with a
 * headline and an instruction text chosen for that state. ShowDialog builds the configuration from
 * the activation report and stores it in State under the view's configuration key. It then creates
 * an SDI workspace, subscribes to its SmartPartClosed event and shows the smart part as a modal
 * window. UpdateMachineStates forwards entries to the action handler while the dialog is open.
 * CloseDialog closes the smart part, and the closed handler removes the workspace and disposes
 * this work item, so each instance serves one dialog.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
	public class ActivatePeldeRelGroupWorkItem : SmartPartWorkItemBase, IActivatePeldeRelGroupWorkItemHandler
	{
		/// <summary>
		/// Both service fields stay null until their property is first read, then hold the resolved
		/// service for later reads.
		/// </summary>
		private IWorkspaceManager _workspaceManager;
		private IResourceDataManager _resourceDataManager;
		/// <summary>
		/// Only ShowDialog sets this field, so CloseDialog and OnSmartPartClosed need ShowDialog to
		/// have run first.
		/// </summary>
		private IWorkspace _workspace;

		/// <summary>
		/// Resolves the service from Services on first access and caches it in the field, so later
		/// reads skip the lookup.
		/// </summary>
		private IWorkspaceManager WorkspaceManager
		{
			get
			{
				IWorkspaceManager workspaceManager = this._workspaceManager;
				if (workspaceManager == null)
				{
					IWorkspaceManager requiredService = base.Services.Get<IWorkspaceManager>(true);
					this._workspaceManager = requiredService;
					workspaceManager = requiredService;
				}
				return workspaceManager;
			}
		}

		private IResourceDataManager ResourceDataManager
		{
			get
			{
				IResourceDataManager resourceDataManager = this._resourceDataManager;
				if (resourceDataManager == null)
				{
					IResourceDataManager requiredService = base.Services.Get<IResourceDataManager>(true);
					this._resourceDataManager = requiredService;
					resourceDataManager = requiredService;
				}
				return resourceDataManager;
			}
		}

		protected override string SmartPartKey
		{
			get
			{
				return "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroupView";
			}
		}

		public void ShowDialog(ActivationState activationState)
		{
			// The configuration is stored before the workspace is created and shown, so it is
			// already in State when the view is displayed.
			base.State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration"] = this.CreateConfiguration(activationState);
			this._workspace = this.WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.ActivatePeldeRelGroup", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
			this._workspace.SmartPartClosed += new EventHandler<WorkspaceEventArgs>(this.OnSmartPartClosed);
			// The work item's own SmartPart, cast to IWindow, supplies the PlatformObject passed
			// to Show, and the window info from CreateWindowSmartPartInfo makes the window modal.
			this._workspace.Show(((IWindow)this.SmartPart).PlatformObject, this.CreateWindowSmartPartInfo());
		}

		/// <summary>
		/// Each value is used as the action key and its key as the parameter, so an entry {"PC01",
		/// "A"} runs action "A" with "PC01". A null dictionary fails the guard, and an empty one
		/// does nothing.
		/// </summary>
		public void UpdateMachineStates(IDictionary<string, string> statesToUpdate)
		{
			Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(statesToUpdate, nameof(statesToUpdate));
			foreach (KeyValuePair<string, string> keyValuePair in (IEnumerable<KeyValuePair<string, string>>)statesToUpdate)
				this.ActionHandlerWorkItem.ExecuteAction(this, keyValuePair.Value, keyValuePair.Key);
		}

		public void CloseDialog()
		{
			this._workspace.Close(this.SmartPart);
		}

		private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
		{
			// Unsubscribing first stops the handler from running again for this workspace before
			// the workspace is removed and the work item disposed.
			this._workspace.SmartPartClosed -= new EventHandler<WorkspaceEventArgs>(this.OnSmartPartClosed);
			this.WorkspaceManager.RemoveWorkspace(this._workspace, this);
			this.Dispose();
		}

		private ISmartPartInfo CreateWindowSmartPartInfo()
		{
			// The window is modal, not shown in the taskbar, centred on its parent and never
			// smaller than 740 by 515.
			return new WindowSmartPartInfo()
			{
				Title = this.ResourceDataManager.Get<string>("ActivateDmsGroupWindowTitle", "PeldeRel.Migration.Wizard.Export.Resources"),
				Modal = true,
				ShowInTaskbar = false,
				StartPosition = FormStartPosition.CenterParent,
				MinimumSize = new Size?(new Size(740, 515))
			};
		}

		private ActivatePeldeRelGroupConfiguration CreateConfiguration(ActivationState activationState)
		{
			// MachineActivationStates is a deferred Where query over the report's list, so it is
			// filtered only when the view enumerates it and reflects the list at that moment.
			return new ActivatePeldeRelGroupConfiguration()
			{
				HeadlineText = this.GetHeadlineText(activationState),
				InstructionText = this.GetInstructionText(activationState),
				MachineActivationStates = this.ActivationReportWorkItem.Report.MachineActivationStates.Where<MachineActivationState>(x => x.State == activationState)
			};
		}

		/// <summary>
		/// Error, Finished, Ignored and Manual each map to their own resource string, and every
		/// other state gives an empty headline.
		/// </summary>
		private string GetHeadlineText(ActivationState activationState)
		{
			switch (activationState)
			{
				case ActivationState.Error:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineErrorText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Finished:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineSuccessText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Ignored:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineIgnoredText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Manual:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineManualText", "PeldeRel.Migration.Wizard.Export.Resources");
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Uses the same state mapping as GetHeadlineText, with instruction resources and an empty
		/// string for unlisted states.
		/// </summary>
		private string GetInstructionText(ActivationState activationState)
		{
			switch (activationState)
			{
				case ActivationState.Error:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupInstructionErrorText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Finished:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupInstructionSuccessText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Ignored:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupInstructionIgnoredText", "PeldeRel.Migration.Wizard.Export.Resources");
				case ActivationState.Manual:
					return this.ResourceDataManager.Get<string>("ActivateDmsGroupInstructionManualText", "PeldeRel.Migration.Wizard.Export.Resources");
				default:
					return string.Empty;
			}
		}
	}
}
