/*
 * The dialog that creates a filing folder below the area chosen in the filing structure, or edits
 * the folder chosen there (AblagestrukturNewEditWorkItemBase); the view offers the areas as parent.
 */
namespace PeldeRel.Configuration.Workflow
{
    using System.Collections;
    using System.Linq;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using PeldeRel.Configuration.Interface.Waiting;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.WorkItemModel;

    [WorkItem("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem")]
    public sealed class AblagestrukturNewEditOrdnerWorkItem : AblagestrukturNewEditWorkItemBase
    {
        private readonly IArpBereich parent;

        public AblagestrukturNewEditOrdnerWorkItem(
            [Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedOrdnerId", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IArpOrdner ordner,
            [Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichOrdner", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IArpBereich parent)
            : base(ordner)
        {
            this.parent = parent;
        }

        protected override string ViewName => "PeldeRel.Configuration.Presentation.AblagestrukturNewEditOrdnerView";

        protected override object CreateActionContext() => this.Items.AddNew<AblagestrukturNewEditOrdnerActionContext>();

        protected override object NewEntry()
        {
            var ordner = this.ArpManager.GetOrdner(null);
            ordner.Bereich = this.parent;
            return ordner;
        }

        // The areas as loaded now, the entry's own area among them in its place (same id), so the view shows it chosen.
        protected override IList Parents()
        {
            var own = ((IArpOrdner)this.State[DataKey]).Bereich;
            return this.ArpManager.GetBereichCollection().Select(b => b.Id == own?.Id ? own : b).ToList();
        }

        protected override string NameOf(object entry) => ((IArpOrdner)entry).Name;

        protected override bool Add(object entry) => this.ArpManager.AddOrdner((IArpOrdner)entry);

        protected override bool Modify(object entry) => this.ArpManager.ModifyOrdner((IArpOrdner)entry);

        protected override bool Exists(object entry) => this.ArpManager.ExistOrdner((IArpOrdner)entry);

        protected override int? ParentId(object entry) => ((IArpOrdner)entry).Bereich?.Id;

        protected override void ChangeDocuments(string oldName, object entry, IProgress progress) => this.ArpManager.ChangeArpValuesForDocument(oldName, ((IArpOrdner)entry).Bereich, (IArpOrdner)entry, null, progress);
    }
}
