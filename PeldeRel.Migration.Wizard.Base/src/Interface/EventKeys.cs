/*
 * Topic names for events that show the decision dialog and show or close the action wait dialog.
 * Publisher and subscriber must use identical strings.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class EventKeys
  {
    public const string ShowDecisionDialog = "PeldeRel.Migration.Wizard.Base.Workflow.DecisionDialogWorkItem.ShowDecisionDialog";
    public const string ShowActionWaitDialog = "PeldeRel.Migration.Wizard.Base.Workflow.DecisionDialogWorkItem.ShowActionWaitDialog";
    public const string CloseActionWaitDialog = "PeldeRel.Migration.Wizard.Base.Workflow.DecisionDialogWorkItem.CloseActionWaitDialog";
  }
