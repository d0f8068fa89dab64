/*
 * Runs a process whose added step is a launch step type looked up by name in TypeCatalog, created
 * through Items and appended after the given first step.
 */
using Torderel.Framework.ServiceBus;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  /// <summary>
  /// Launches apps by means of a registered launch step.
  /// </summary>
  [WorkItem(typeof(AppLauncherWorkItem))]
  public class AppLauncherWorkItem : BaseProcessWorkItem
  {
      protected override IProcessStep AddProcessSteps(IProcessStep firstStep)
      {
        var type = TypeCatalog.GetRegisteredType("Torderel.Framework.AppLauncher.Utilities.LaunchStep");
        var launcherStep = (IProcessStep)Items.AddNew(type);
        return AppendStep(firstStep, launcherStep);
      }
  }
}
