/*
 * Builds the launcher's process chain. It resolves a step type registered by name in the type
 * catalog, creates an instance of it among this work item's items and appends it after the first
 * step.
 */
using Torderel.Framework.ServiceBus;
using Torderel.Framework.WorkItemModel;
using System;

namespace PeldeRel.Migration.Wizard.Workflow;

[WorkItem(typeof(AppLauncherWorkItem))]
public class AppLauncherWorkItem : BaseProcessWorkItem
{
    protected override IProcessStep AddProcessSteps(IProcessStep firstStep)
    {
        Type registeredType = TypeCatalog.GetRegisteredType("Torderel.Framework.AppLauncher.Utilities.LaunchStep");
        IProcessStep processStep = (IProcessStep)Items.AddNew(registeredType);
        return AppendStep(firstStep, processStep);
    }
}
