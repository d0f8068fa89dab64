/*
 * Whether the document tray runs with an automation (written for the tray; 133's PEA manager asks it): it does when
 * an automation extender's entry point (the type-catalog name of the PEA or Fred client's IAutomationExtender) is
 * named in the root work item's state "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint".
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [Service(typeof(IDocTrayAutomationManager))]
    public sealed class DocTrayAutomationManager : IDocTrayAutomationManager
    {
        public const string EntryPointStateKey = "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint";

        private readonly WorkItem workItem;

        [InjectionConstructor]
        public DocTrayAutomationManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public bool IsAutomationEnabled => !string.IsNullOrEmpty(this.workItem.RootWorkItem.State[EntryPointStateKey] as string);
    }
}
