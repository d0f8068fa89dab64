/*
 * The dialog that creates a filing register below the folder chosen in the filing structure, or
 * edits the register chosen there (AblagestrukturNewEditWorkItemBase); the view offers the folders
 * of all areas as parent.
 */
namespace PeldeRel.Configuration.Workflow
{
    using System.Collections;
    using System.Linq;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using PeldeRel.Configuration.Interface.Waiting;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.WorkItemModel;

    [WorkItem("PeldeRel.Configuration.Workflow.AblagestrukturNewEditRegisterWorkItem")]
    public sealed class AblagestrukturNewEditRegisterWorkItem : AblagestrukturNewEditWorkItemBase
    {
        private readonly IArpOrdner parent;

        public AblagestrukturNewEditRegisterWorkItem(
            [Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedRegisterId", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IArpRegister register,
            [Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedOrdnerRegister", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IArpOrdner parent)
            : base(register)
        {
            this.parent = parent;
        }

        protected override string ViewName => "PeldeRel.Configuration.Presentation.AblagestrukturNewEditRegisterView";

        protected override object CreateActionContext() => this.Items.AddNew<AblagestrukturNewEditRegisterActionContext>();

        protected override object NewEntry()
        {
            var register = this.ArpManager.GetRegister(null);
            register.Ordner = this.parent;
            return register;
        }

        // The folders as loaded now, the entry's own folder among them in its place (same id), so the view shows it chosen.
        protected override IList Parents()
        {
            var own = ((IArpRegister)this.State[DataKey]).Ordner;
            return this.ArpManager.GetBereichCollection().SelectMany(b => b.Ordner ?? new IArpOrdner[0]).Select(o => o.Id == own?.Id ? own : o).ToList();
        }

        protected override string NameOf(object entry) => ((IArpRegister)entry).Name;

        protected override bool Add(object entry) => this.ArpManager.AddRegister((IArpRegister)entry);

        protected override bool Modify(object entry) => this.ArpManager.ModifyRegister((IArpRegister)entry);

        protected override bool Exists(object entry) => this.ArpManager.ExistRegister((IArpRegister)entry);

        protected override int? ParentId(object entry) => ((IArpRegister)entry).Ordner?.Id;

        protected override void ChangeDocuments(string oldName, object entry, IProgress progress) => this.ArpManager.ChangeArpValuesForDocument(oldName, ((IArpRegister)entry).Ordner?.Bereich, ((IArpRegister)entry).Ordner, (IArpRegister)entry, progress);
    }
}
