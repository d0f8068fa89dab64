/*
 * Process work item that DocTrayStartWorkItem addresses by its type name over the service bus; it
 * appends a single launch step to the process.
 */
namespace PeldeRel.Extensions.Scanning.Workflow
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ServiceBus;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(AppLauncherWorkItem))]
    public class AppLauncherWorkItem : BaseProcessWorkItem
    {
        protected override IProcessStep AddProcessSteps(IProcessStep firstStep)
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                // Applauncher starten
                var launchApp = (IProcessStep)this.Items.AddNew(this.TypeCatalog.GetRegisteredType("Torderel.Framework.AppLauncher.Utilities.LaunchStep"));
                // The step type is resolved by name from the type catalog and added to Items, then
                // chained after firstStep; the returned step ends the chain.
                return this.AppendStep(firstStep, launchApp);
            }
        }
    }
}
