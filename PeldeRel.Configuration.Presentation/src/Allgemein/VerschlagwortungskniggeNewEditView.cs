/*
 * The new/edit dialog of VerschlagwortungskniggeNewEditWorkItem: it edits the filing-rule
 * description the work item placed in its state (the name, the format rule and the filing area
 * chosen from the area list in the state); the work item saves it.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public class VerschlagwortungskniggeNewEditView : UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        /// <summary>
        /// Same key string as the BO dialog's, but here the value is read as IBetreff.
        /// </summary>
        private const string DataKey = "PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData";
        /// <summary>
        /// State key of the area collection that fills the area combo box.
        /// </summary>
        private const string BereicheKey = "PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion";

        private readonly WorkItem workItem;
        private readonly TextBox betreffExt = new TextBox { Dock = DockStyle.Top, Name = "betreffExt" };
        private readonly TextBox formatregel = new TextBox { Dock = DockStyle.Top, Name = "formatregel" };
        /// <summary>
        /// Only listed areas can be chosen, each shown by its NameDms.
        /// </summary>
        private readonly ComboBox bereich = new ComboBox { Dock = DockStyle.Top, Name = "bereich", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "NameDms" };

        public VerschlagwortungskniggeNewEditView([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
            this.Name = "VerschlagwortungskniggeNewEditView";
            // Added in this order, the Top-docked controls end up with betreffExt at the top, then
            // formatregel, then the area list.
            this.Controls.Add(this.bereich);
            this.Controls.Add(this.formatregel);
            this.Controls.Add(this.betreffExt);
            this.info = DialogButtons.Add(this, workItem, "Verschlagwortungsknigge", "PeldeRel.Configuration.Presentation.VerschlagwortungskniggeNewEditSaveChangesAction", "PeldeRel.Configuration.Presentation.VerschlagwortungskniggeNewEditCloseAction", new System.Drawing.Size(400, 140));
        }

        private readonly Torderel.Framework.Windows.Forms.WindowSmartPartInfo info;

        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType) => this.info;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var betreff = this.workItem.State[DataKey] as IBetreff;
            // With no IBetreff in the state, the method returns before the areas are loaded, so
            // the combo box stays empty.
            if (betreff == null)
            {
                return;
            }

            this.betreffExt.Text = betreff.BetreffExt;
            this.formatregel.Text = betreff.Formatregel;
            // A missing area collection gives an empty list.
            this.bereich.Items.AddRange(((this.workItem.State[BereicheKey] as IEnumerable<IArpBereich>) ?? Enumerable.Empty<IArpBereich>()).Cast<object>().ToArray());
            // The current area is found by name, not id: the first area whose NameDms equals the
            // entry's ArpBereichBez is selected, and with no match nothing is.
            this.bereich.SelectedItem = this.bereich.Items.Cast<IArpBereich>().FirstOrDefault(b => b.NameDms == betreff.ArpBereichBez);
            // All three handlers are attached after the initial values are set, so the
            // preselection above writes nothing back.
            this.betreffExt.TextChanged += (sender, args) => betreff.BetreffExt = this.betreffExt.Text;
            this.formatregel.TextChanged += (sender, args) => betreff.Formatregel = this.formatregel.Text;
            this.bereich.SelectedIndexChanged += (sender, args) =>
            {
                // Name and id of the chosen area are both copied, keeping ArpBereichBez and
                // ArpBereichId in step.
                var chosen = (IArpBereich)this.bereich.SelectedItem;
                betreff.ArpBereichBez = chosen.NameDms;
                betreff.ArpBereichId = chosen.Id;
            };
        }
    }
}
