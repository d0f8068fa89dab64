/*
 * The new/edit dialog of a filing register: its name, access list and folder (AblagestrukturNewEditViewBase).
 */
namespace PeldeRel.Configuration.Presentation
{
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Edits an IArpRegister, whose parent in the dialog is its folder, shown by the base through
    /// the folder's Name.
    /// </summary>
    public class AblagestrukturNewEditRegisterView : AblagestrukturNewEditViewBase
    {
        public AblagestrukturNewEditRegisterView([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
            this.Name = "AblagestrukturNewEditRegisterView";
        }

        protected override string GetName(object entry) => ((IArpRegister)entry).Name;

        protected override void SetName(object entry, string value) => ((IArpRegister)entry).Name = value;

        protected override string GetZugriffsliste(object entry) => ((IArpRegister)entry).Zugriffsliste;

        protected override void SetZugriffsliste(object entry, string value) => ((IArpRegister)entry).Zugriffsliste = value;

        /// <summary>
        /// The folder is selected only if the same object, compared by Equals, is in the state's
        /// parent list. With any other instance the box starts empty.
        /// </summary>
        protected override object GetParent(object entry) => ((IArpRegister)entry).Ordner;

        /// <summary>
        /// The cast throws if the list holds anything but IArpOrdner. A null selection sets the
        /// register's Ordner to null.
        /// </summary>
        protected override void SetParent(object entry, object value)
        {
            ((IArpRegister)entry).Ordner = (IArpOrdner)value;
        }
    }
}
