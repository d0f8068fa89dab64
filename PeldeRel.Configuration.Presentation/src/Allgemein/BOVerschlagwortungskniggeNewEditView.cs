/*
 * The new/edit dialog of BoVerschlagwortungskniggeNewEditWorkItem (BO edition): it edits the
 * filing rule the work item placed in its state (name and format rule) and holds the deck
 * workspace "deckWorkspaceUsers" in which the work item runs the item selector of the users to
 * inform.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class BOVerschlagwortungskniggeNewEditView : UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        /// <summary>
        /// State key of the IBoBetreff being edited. VerschlagwortungskniggeNewEditView reads the
        /// same key string but casts the value to IBetreff.
        /// </summary>
        private const string DataKey = "PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData";

        private readonly WorkItem workItem;
        private readonly TextBox betreffExt = new TextBox { Dock = DockStyle.Top, Name = "betreffExt" };
        private readonly TextBox formatregel = new TextBox { Dock = DockStyle.Top, Name = "formatregel" };
        private readonly DeckWorkspace users = new DeckWorkspace { Dock = DockStyle.Fill, Name = "deckWorkspaceUsers" };

        public BOVerschlagwortungskniggeNewEditView([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
            this.Name = "BOVerschlagwortungskniggeNewEditView";
            // Docked controls are laid out from the last one added to the first, so the Fill
            // workspace goes in first and takes what is left, betreffExt sits above formatregel,
            // and the bottom button bar that DialogButtons.Add puts in last is placed before the
            // fill.
            this.Controls.Add(this.users);
            this.Controls.Add(this.formatregel);
            this.Controls.Add(this.betreffExt);
            // DialogButtons.Add gives the 600 by 400 modal window info that GetSmartPartInfo
            // returns for any type asked. The deck is then registered under the name the work item
            // uses only if the work item is a UIWorkItem.
            this.info = DialogButtons.Add(this, workItem, "Verschlagwortungsknigge", "PeldeRel.Configuration.Presentation.BOVerschlagwortungskniggeNewEditSaveChangesAction", "PeldeRel.Configuration.Presentation.BOVerschlagwortungskniggeNewEditCloseAction", new System.Drawing.Size(600, 400));
            (workItem as UIWorkItem)?.Workspaces.Add(this.users, "deckWorkspaceUsers");
        }

        private readonly Torderel.Framework.Windows.Forms.WindowSmartPartInfo info;

        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType) => this.info;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var betreff = this.workItem.State[DataKey] as IBoBetreff;
            // Without an IBoBetreff in the state, both text boxes stay empty and no edits are
            // wired to anything.
            if (betreff == null)
            {
                return;
            }

            this.betreffExt.Text = betreff.BetreffExt;
            this.formatregel.Text = betreff.Formatregel;
            // The handlers are attached only after the texts are filled in, so loading writes
            // nothing back. From then on each change goes straight into the object taken from the
            // state.
            this.betreffExt.TextChanged += (sender, args) => betreff.BetreffExt = this.betreffExt.Text;
            this.formatregel.TextChanged += (sender, args) => betreff.Formatregel = this.formatregel.Text;
        }
    }
}
