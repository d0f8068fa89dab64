/*
 * Names of the workspaces that host the decision dialog and the action wait dialog.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class WorkspaceKeys
  {
    public const string DecisionDialog = "PeldeRel.Migration.WorkspaceKeys.DecisionDialog";
    public const string WaitActionDialog = "PeldeRel.Migration.WorkspaceKeys.ActionWaitDialog";
  }
