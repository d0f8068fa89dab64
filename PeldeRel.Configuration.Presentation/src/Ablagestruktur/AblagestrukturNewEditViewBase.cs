/*
 * The new/edit dialogs of the filing structure (area, folder, register; see
 * AblagestrukturNewEditWorkItemBase): the entry in the work item's state is edited in place, its
 * name, its access list (chosen from the state's access lists; an entry without one takes the blank
 * entry, none) and, for folders and registers, its parent (chosen from the state's parents).
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Collections;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Owns the three controls and their binding, while subclasses map them to their entry type
    /// through the six Get/Set hooks. The entry, the access-list choices and the parent list all
    /// come from the work item's state.
    /// </summary>
    public abstract class AblagestrukturNewEditViewBase : UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        private readonly WorkItem workItem;
        private readonly TextBox name = new TextBox { Dock = DockStyle.Top, Name = "name" };
        private readonly ComboBox zugriffsliste = new ComboBox { Dock = DockStyle.Top, Name = "zugriffsliste", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox parent = new ComboBox { Dock = DockStyle.Top, Name = "parent", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };

        protected AblagestrukturNewEditViewBase(WorkItem workItem)
        {
            this.workItem = workItem;
            // Each control docks to Top, and WinForms docks the last-added control first. Adding
            // in reverse therefore shows the name on top, then the access list, then the parent.
            this.Controls.Add(this.parent);
            this.Controls.Add(this.zugriffsliste);
            this.Controls.Add(this.name);
            // Action names come from the runtime type name with "View" removed. For example,
            // AblagestrukturNewEditOrdnerView becomes
            // PeldeRel.Configuration.Presentation.AblagestrukturNewEditOrdnerSaveChangesAction, so
            // renaming a subclass changes which actions its buttons fire.
            var action = "PeldeRel.Configuration.Presentation." + this.GetType().Name.Replace("View", string.Empty);
            this.info = DialogButtons.Add(this, workItem, "Ablagestruktur", action + "SaveChangesAction", action + "CloseAction", new System.Drawing.Size(400, 140));
        }

        private readonly Torderel.Framework.Windows.Forms.WindowSmartPartInfo info;

        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType) => this.info;

        protected abstract string GetName(object entry);

        protected abstract void SetName(object entry, string value);

        protected abstract string GetZugriffsliste(object entry);

        protected abstract void SetZugriffsliste(object entry, string value);

        protected abstract object GetParent(object entry);

        protected abstract void SetParent(object entry, object value);

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // This is the object itself, not a copy. Every edit below writes into it immediately,
            // before any save action runs.
            var entry = this.workItem.State["PeldeRel.Configuration.Ablagestruktur.NewEditData"];
            // Without an entry, the boxes stay empty and no handler is attached, so the dialog can
            // change nothing.
            if (entry == null)
            {
                return;
            }

            this.name.Text = this.GetName(entry);
            this.zugriffsliste.Items.AddRange(((this.workItem.State["PeldeRel.Configuration.Ablagestruktur.NewEditZugriffsliste"] as IEnumerable) ?? new object[0]).Cast<object>().ToArray());
            // A null access list is first written back as string.Empty, so the entry never keeps
            // null. The lookup below then searches for "" and leaves nothing selected if the
            // state's list has no empty string.
            this.SetZugriffsliste(entry, this.GetZugriffsliste(entry) ?? string.Empty);
            // ComboBox matches SelectedItem by Equals, and strings compare by value. So a string
            // equal to an item selects it even when it is a different instance.
            this.zugriffsliste.SelectedItem = this.GetZugriffsliste(entry);
            var parents = this.workItem.State["PeldeRel.Configuration.Ablagestruktur.NewEditParents"] as IList;
            // The parent box appears only when the state holds an IList, and an array qualifies. A
            // plain IEnumerable, or no value at all, hides the box.
            this.parent.Visible = parents != null;
            if (parents != null)
            {
                this.parent.Items.AddRange(parents.Cast<object>().ToArray());
                this.parent.SelectedItem = this.GetParent(entry);
            }

            // Handlers are attached after the initial values are set. Setting SelectedItem fires
            // SelectedIndexChanged, so attaching earlier would write the loading steps back into
            // the entry.
            this.name.TextChanged += (sender, args) => this.SetName(entry, this.name.Text);
            // A cleared selection turns into null through "as string", and that null is stored in
            // the entry even though it was normalized to "" above.
            this.zugriffsliste.SelectedIndexChanged += (sender, args) => this.SetZugriffsliste(entry, this.zugriffsliste.SelectedItem as string);
            this.parent.SelectedIndexChanged += (sender, args) => this.SetParent(entry, this.parent.SelectedItem);
        }
    }
}
