/*
 * Shows the pre-migration check summary as a dialog in its own workspace and keeps the summary in
 * state in step with the activation report. The summary is copied into state when the item is
 * built up, on every report change and before every show, and the workspace is removed when the
 * dialog closes.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.Services;

namespace PeldeRel.Migration.Wizard.Workflow;

public class CheckMigrationSummaryWorkItem : SmartPartWorkItemBase
{
	#region Fields
	private IWorkspace _workspace;
	private IWorkspaceManager _workspaceManager;
	#endregion

	#region Properties
	private IWorkspaceManager WorkspaceManager
	{
		get
		{
			if (_workspaceManager == null)
			{
				_workspaceManager = Services.Get<IWorkspaceManager>(true);
			}
			return _workspaceManager;
		}
	}

	protected override string SmartPartKey
	{
		get { return "PeldeRel.Migration.Wizard.Presentation.CheckMigrationSummaryView"; }
	}
	#endregion

	#region Methods

	public override void OnBuiltUp(string id)
	{
		base.OnBuiltUp(id);

		// Subscribing before reading Report fills the state at once and then keeps it current
		// through OnActivationReportChanged.
		SubscribeToReportChanges<ActivationReport>(ActivationReportWorkItem);

		UpdateCheckMigrationReport(ActivationReportWorkItem.Report);
	}

	protected override void OnActivationReportChanged(ActivationReport activationReport)
	{
		base.OnActivationReportChanged(activationReport);

		UpdateCheckMigrationReport(activationReport);
	}
	public override void ExecuteAction(string actionKey, object parameter)
	{
		if (actionKey == "CloseDialog")
		{
			// Does nothing when no dialog is open, because the workspace field is null then.
			_workspace?.Close(SmartPart);
		}
		else
		{
			base.ExecuteAction(actionKey, parameter);
		}
	}

	public void ShowDialog()
	{
		// Send runs the delegate synchronously on the main context, so the workspace exists and is
		// shown before ShowDialog returns.
		MainSynchronizationContext.Send((_ =>
		{
			if (_workspace == null)
			{
				_workspace = WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.CheckMigration",
															  "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
															  this);
				_workspace.SmartPartClosed += OnSmartPartClosed;
			}

			UpdateCheckMigrationReport(ActivationReportWorkItem.Report);
			_workspace.Show(SmartPart);
		}), null);
	}

	private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
	{
		// Detaching the handler and clearing the field lets the next ShowDialog add a new
		// workspace and attach the handler again.
		_workspace.SmartPartClosed -= OnSmartPartClosed;
		WorkspaceManager.RemoveWorkspace(_workspace, this);
		_workspace = null;
	}

	private void UpdateCheckMigrationReport(ActivationReport activationReport)
	{
		State["PeldeRel.Migration.Wizard.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport"] = activationReport.CheckMigrationReport;
	}
	#endregion
}
