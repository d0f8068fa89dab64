/*
 * Shows the migration check summary as a dialog and keeps its view state in step with the
 * activation report. After build-up it subscribes to ActivationReportWorkItem and copies the
 * report's CheckMigrationReport into State, repeating the copy on every change. ShowDialog creates
 * the workspace on demand, and closing the smart part removes it so the next call starts fresh.
 */
using PeldeRel.Migration.Wizard.Export.Presentation;
using Torderel.Framework.MicroKernel.Interfaces;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
	public class CheckMigrationSummaryWorkItem : SmartPartWorkItemBase
	{
		private IWorkspace _workspace;
		private IWorkspaceManager _workspaceManager;

		private IWorkspaceManager WorkspaceManager
		{
			get { return _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true)); }
		}

		protected override string SmartPartKey
		{
			get { return "PeldeRel.Migration.Wizard.Export.Presentation.CheckMigrationSummaryView"; }
		}

		public override void OnBuiltUp(string id)
		{
			base.OnBuiltUp(id);

			// Subscribing first and then copying the current report means the state holds both the
			// report already present and any later change.
			SubscribeToReportChanges(ActivationReportWorkItem);

			UpdateCheckMigrationReport(ActivationReportWorkItem.Report);
		}

		protected override void OnActivationReportChanged(Interface.BusinessObjects.ActivationReport activationReport)
		{
			base.OnActivationReportChanged(activationReport);
			UpdateCheckMigrationReport(activationReport);
		}

		public override void ExecuteAction(string actionKey, object parameter)
		{
			// The null-conditional close makes this a no-op when no dialog is open, and returning
			// skips the base handling.
			if (actionKey == "CloseDialog")
			{
				_workspace?.Close(SmartPart);
				return;
			}
			base.ExecuteAction(actionKey, parameter);
		}

		public void ShowDialog()
		{
			MainSynchronizationContext.Send(_ =>
			{
				if (_workspace == null)
				{
					_workspace = WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.CheckMigration", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
					_workspace.SmartPartClosed += OnSmartPartClosed;
				}

				UpdateCheckMigrationReport(ActivationReportWorkItem.Report);

				_workspace.Show(SmartPart);
			}, null);
		}

		private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
		{
			// Unhooking and clearing _workspace lets the next ShowDialog build a new workspace
			// instead of reusing the removed one.
			_workspace.SmartPartClosed -= OnSmartPartClosed;
			WorkspaceManager.RemoveWorkspace(_workspace, this);
			_workspace = null;
		}

		private void UpdateCheckMigrationReport(Interface.BusinessObjects.ActivationReport activationReport)
		{
			// activationReport must be non-null, since its CheckMigrationReport is read directly.
			State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport"] = activationReport.CheckMigrationReport;
		}
	}
}
