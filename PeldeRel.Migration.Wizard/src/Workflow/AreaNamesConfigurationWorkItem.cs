/*
 * Shows the area names configuration view as a dialog in a newly added SDI workspace. The current
 * requirements report is placed in State before the view is shown. The CloseDialog action closes
 * the view, and the workspace's SmartPartClosed event then removes its own handler and removes the
 * workspace. Each ShowDialog call therefore creates its own workspace and later removes it.
 */
using PeldeRel.Migration.Wizard.Base.Presentation;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Migration.Wizard.Workflow;

public class AreaNamesConfigurationWorkItem : SmartPartWorkItemBase
{
    private IWorkspace _workspace;

    private IWorkspaceManager? _workspaceManager;

    private IWorkspaceManager WorkspaceManager =>
        _workspaceManager ??= Services.Get<IWorkspaceManager>(true);

    protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaNamesConfigurationView";

    public void ShowDialog()
    {
        _workspace = WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.AreaNamesConfiguration", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
        _workspace.SmartPartClosed += OnSmartPartClosed;
        // Set before Show so the view finds the report when it is displayed.
        State["PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport"] = RequirementsReportWorkItem.Report;
        _workspace.Show(SmartPart);
    }

    public override void ExecuteAction(string actionKey, object parameter)
    {
        if (actionKey == "CloseDialog")
        {
            // The workspace is null until ShowDialog has run, and in that case the action does
            // nothing.
            _workspace?.Close(SmartPart);
        }
        else
        {
            base.ExecuteAction(actionKey, parameter);
        }
    }

    private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
    {
        var workspace = sender as IWorkspace ?? _workspace;
        workspace.SmartPartClosed -= OnSmartPartClosed;
        WorkspaceManager.RemoveWorkspace(workspace, this);
    }
}
