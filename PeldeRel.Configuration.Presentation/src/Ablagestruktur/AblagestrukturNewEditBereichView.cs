/*
 * The new/edit dialog of a filing area: its DMS name and access list (AblagestrukturNewEditViewBase).
 */
namespace PeldeRel.Configuration.Presentation
{
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Edits an IArpBereich. The text box reads and writes NameDms, and the area has no parent.
    /// </summary>
    public class AblagestrukturNewEditBereichView : AblagestrukturNewEditViewBase
    {
        public AblagestrukturNewEditBereichView([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
            this.Name = "AblagestrukturNewEditBereichView";
        }

        /// <summary>
        /// The cast is unchecked. The state's NewEditData must be an IArpBereich, or OnLoad throws
        /// InvalidCastException.
        /// </summary>
        protected override string GetName(object entry) => ((IArpBereich)entry).NameDms;

        protected override void SetName(object entry, string value) => ((IArpBereich)entry).NameDms = value;

        protected override string GetZugriffsliste(object entry) => ((IArpBereich)entry).Zugriffsliste;

        protected override void SetZugriffsliste(object entry, string value) => ((IArpBereich)entry).Zugriffsliste = value;

        /// <summary>
        /// If a parent list is in the state anyway, the base shows it with nothing selected,
        /// because null is not an item. Picking an entry then changes nothing, because SetParent is
        /// empty.
        /// </summary>
        protected override object GetParent(object entry) => null;

        protected override void SetParent(object entry, object value)
        {
        }
    }
}
