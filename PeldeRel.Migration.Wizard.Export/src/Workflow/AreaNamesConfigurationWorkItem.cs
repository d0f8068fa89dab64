/*
 * Shows the area names configuration view as a dialog in a workspace created for each call. Before
 * the view is shown, the current requirements report is placed in State so the view can read it.
 * The CloseDialog action closes the view, and the close event then unsubscribes and removes the
 * workspace.
 */
using Torderel.Framework.PresentationModel.Workspaces;


namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  /// <summary>
  /// For area names configuration dialog in migration wizard.
  /// </summary>
  public class AreaNamesConfigurationWorkItem : SmartPartWorkItemBase
  {
    #region Private fields

    /// <summary>
    /// Holds the workspace of the most recent ShowDialog call; CloseDialog acts on it.
    /// </summary>
    private IWorkspace _workspace;
    private IWorkspaceManager _workspaceManager;

    #endregion

    #region Services

    private IWorkspaceManager WorkspaceManager => _workspaceManager ??= Services.Get<IWorkspaceManager>(true);

    #endregion

    #region Protected override properties

    protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.RequirementsAreaNamesConfigurationView";

    #endregion

    #region Public methods

    public void ShowDialog()
    {
      _workspace = WorkspaceManager.AddNewWorkspace("PeldeRel.Migration.WorkspaceKeys.AreaNamesConfiguration", "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
      _workspace.SmartPartClosed += OnSmartPartClosed;
      // Written before Show so the report is already in State when the view appears.
      State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport"] = RequirementsReportWorkItem.Report;
      _workspace.Show(SmartPart);
    }

    public override void ExecuteAction(string actionKey, object parameter)
    {
      // Handled here rather than by the shared action handler, because only this work item owns
      // the workspace. Before ShowDialog has run, the null check makes this action do nothing.
      if (actionKey == "CloseDialog")
      {
        _workspace?.Close(SmartPart);
        return;
      }
      base.ExecuteAction(actionKey, parameter);
    }

    #endregion

    #region Private methods

    private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
    {
      // Unsubscribing before removing the workspace keeps one handler per workspace, since each
      // ShowDialog call subscribes to a new one.
      var workspace = sender as IWorkspace ?? _workspace;
      workspace.SmartPartClosed -= OnSmartPartClosed;
      WorkspaceManager.RemoveWorkspace(workspace, this);
    }
    #endregion // Private methods
  }
}
