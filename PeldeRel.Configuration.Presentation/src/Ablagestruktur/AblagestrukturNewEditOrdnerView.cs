/*
 * The new/edit dialog of a filing folder: its name, access list and area (AblagestrukturNewEditViewBase).
 */
namespace PeldeRel.Configuration.Presentation
{
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Edits an IArpOrdner, whose parent in the dialog is its Bereich.
    /// </summary>
    public class AblagestrukturNewEditOrdnerView : AblagestrukturNewEditViewBase
    {
        public AblagestrukturNewEditOrdnerView([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
            this.Name = "AblagestrukturNewEditOrdnerView";
        }

        protected override string GetName(object entry) => ((IArpOrdner)entry).Name;

        protected override void SetName(object entry, string value) => ((IArpOrdner)entry).Name = value;

        protected override string GetZugriffsliste(object entry) => ((IArpOrdner)entry).Zugriffsliste;

        protected override void SetZugriffsliste(object entry, string value) => ((IArpOrdner)entry).Zugriffsliste = value;

        /// <summary>
        /// The base selects this area in the parent box. That works only if the same object,
        /// compared by Equals, is in the state's parent list; otherwise nothing is selected.
        /// </summary>
        protected override object GetParent(object entry) => ((IArpOrdner)entry).Bereich;

        /// <summary>
        /// The cast throws if the parent list holds anything but IArpBereich. A null selection
        /// clears the folder's Bereich.
        /// </summary>
        protected override void SetParent(object entry, object value)
        {
            ((IArpOrdner)entry).Bereich = (IArpBereich)value;
        }
    }
}
