/*
 * The dialog that creates a filing area or edits the one chosen in the filing structure
 * (AblagestrukturNewEditWorkItemBase); an area is named by its DMS name.
 */
namespace PeldeRel.Configuration.Workflow
{
    using System.Collections;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using PeldeRel.Configuration.Interface.Waiting;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.WorkItemModel;

    [WorkItem("PeldeRel.Configuration.Workflow.AblagestrukturNewEditBereichWorkItem")]
    public sealed class AblagestrukturNewEditBereichWorkItem : AblagestrukturNewEditWorkItemBase
    {
        /// <summary>
        /// The named dependency gives null when nothing is registered under it, and that null is
        /// what goes to the base.
        /// </summary>
        public AblagestrukturNewEditBereichWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichId", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IArpBereich bereich)
            : base(bereich)
        {
        }

        protected override string ViewName => "PeldeRel.Configuration.Presentation.AblagestrukturNewEditBereichView";

        protected override object CreateActionContext() => this.Items.AddNew<AblagestrukturNewEditBereichActionContext>();

        /// <summary>
        /// A new area is requested from ArpManager with a null argument.
        /// </summary>
        protected override object NewEntry() => this.ArpManager.GetBereich(null);

        /// <summary>
        /// Areas are the top level, so no parent list is given; the folder work item returns the
        /// area list here.
        /// </summary>
        protected override IList Parents() => null;

        protected override string NameOf(object entry) => ((IArpBereich)entry).NameDms;

        protected override bool Add(object entry) => this.ArpManager.AddBereich((IArpBereich)entry);

        protected override bool Modify(object entry) => this.ArpManager.ModifyBereich((IArpBereich)entry);

        protected override bool Exists(object entry) => this.ArpManager.ExistBereich((IArpBereich)entry);

        /// <summary>
        /// Only the area is handed to the document update, with the folder and register arguments
        /// left null, whereas the folder work item also passes its folder.
        /// </summary>
        protected override void ChangeDocuments(string oldName, object entry, IProgress progress) => this.ArpManager.ChangeArpValuesForDocument(oldName, (IArpBereich)entry, null, null, progress);
    }
}
