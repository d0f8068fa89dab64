/*
 * The deletion dialog of AblagestrukturDeleteWorkItem when documents are still filed under the
 * entry: it lists the entry with its document count and offers the folders and registers of the
 * area collection in the state as the place to move the documents to. Choosing one puts it into
 * the state (a register with its folder) and marks the documents to be moved; without a choice
 * the entry is deleted with its documents' filing.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public class AblagestrukturDeleteView : UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        private const string Prefix = "PeldeRel.Configuration.Ablagestruktur.AblagestrukturDelete";

        private readonly WorkItem workItem;
        private readonly ListBox entries = new ListBox { Dock = DockStyle.Top, Name = "entries" };
        private readonly ComboBox moveTo = new ComboBox { Dock = DockStyle.Top, Name = "moveTo", DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };

        public AblagestrukturDeleteView([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
            this.Name = "AblagestrukturDeleteView";
            this.Controls.Add(this.moveTo);
            this.Controls.Add(this.entries);
            this.info = DialogButtons.Add(this, workItem, "Eintrag löschen", "PeldeRel.Configuration.Presentation.AblagestrukturDeleteSaveChangesAction", "PeldeRel.Configuration.Presentation.AblagestrukturDeleteCloseAction", new System.Drawing.Size(400, 200));
            this.moveTo.Format += (sender, e) => e.Value = e.ListItem is IArpRegister register ? register.Ordner?.Name + " - " + register.Name : ((IArpOrdner)e.ListItem).Name;
            this.moveTo.SelectedIndexChanged += (sender, e) =>
            {
                var register = this.moveTo.SelectedItem as IArpRegister;
                this.workItem.State[Prefix + "Register"] = register;
                this.workItem.State[Prefix + "Ordner"] = register?.Ordner ?? this.moveTo.SelectedItem as IArpOrdner;
                this.workItem.State[Prefix + "MoveDocsToOtherStruct"] = "true";
            };
        }

        private readonly Torderel.Framework.Windows.Forms.WindowSmartPartInfo info;

        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType) => this.info;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.entries.Items.AddRange(((this.workItem.State[Prefix + "ListEntries"] as IEnumerable<string>) ?? Enumerable.Empty<string>()).Cast<object>().ToArray());
            var bereiche = (this.workItem.State[Prefix + "BereichColletion"] as IEnumerable<IArpBereich>) ?? Enumerable.Empty<IArpBereich>();
            this.moveTo.Items.AddRange(bereiche.SelectMany(b => b.Ordner ?? new List<IArpOrdner>())
                .SelectMany(o => new object[] { o }.Concat(o.Register ?? new List<IArpRegister>())).ToArray());
        }
    }
}
