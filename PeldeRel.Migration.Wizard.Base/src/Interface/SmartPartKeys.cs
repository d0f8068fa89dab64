/*
 * Identifiers for the wizard's views, each a full name under the base presentation namespace. The
 * value of WizardMainView ends in MainView, so searching for the constant's name will not find the
 * string.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class SmartPartKeys
  {
    public const string DecisionDialogView = "PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialogView";
    public const string TabMicropartModernView = "PeldeRel.Migration.Wizard.Base.Presentation.TabMicropartModernView";
    public const string WaitingView = "PeldeRel.Migration.Wizard.Base.Presentation.WaitingView";
    public const string ProgressView = "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView";
    public const string WizardMainView = "PeldeRel.Migration.Wizard.Base.Presentation.MainView";
    public const string ActionWaitDialogView = "PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialogView";
  }
