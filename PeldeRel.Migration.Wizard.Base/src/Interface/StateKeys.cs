/*
 * Keys for values kept in shared state, grouped by the view they belong to. Configuration entries
 * hold a view's setup, and the others track the active smart part and the navigation selection.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class StateKeys
  {

    public static class ActionWaitDialogView
    {
      public const string Configuration = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.ActionWaitDialogView.Configuration";
    }

    public static class DecisionDialogView
    {
      public const string Configuration = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.DecisionDialogView.Configuration";
    }

    public static class MainView
    {
      /// <summary>
      /// This key and the ProgressView key put Presentation before Base, unlike the rest. State is
      /// matched by exact string, so copy values rather than rebuilding them from the pattern.
      /// </summary>
      public const string ActiveSmartPart = "PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.MainView.ActiveSmartPart";
    }

    public static class ProgressView
    {
      public const string Configuration = "PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.ProgressView.Configuration";
    }

    public static class TabMicropartView
    {
      public const string Configuration = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.Configuration";
      public const string ActiveSmartPart = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.ActiveSmartPart";
      public const string NavigationSelection = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.NavigationSelection";
    }

    public static class WaitingView
    {
      public const string Configuration = "PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.WaitingView.Configuration";
    }
  }
