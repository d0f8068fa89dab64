/*
 * The receipt status delete dialog of BelegstatusDeleteWorkItem: it shows the status being
 * deleted (the clone the work item placed in its state) and lists the other receipt statuses;
 * the one chosen is put into the work item's state as the status its documents move to.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Services;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public class BelegstatusDeleteView : UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        /// <summary>
        /// State keys shared with the work item: the status being deleted is read from SelectedKey,
        /// and the replacement chosen is written to MoveToKey.
        /// </summary>
        private const string SelectedKey = "PeldeRel.Configuration.BelegstatusDeleteSelectedData";
        private const string MoveToKey = "PeldeRel.Configuration.BelegstatusDeleteDocsMoveTo";

        private readonly WorkItem workItem;
        private readonly IDmsDataManger dmsDataManger;
        private readonly Label selected = new Label { Dock = DockStyle.Top };
        /// <summary>
        /// DropDownList lets only listed entries be picked, and DisplayMember shows each IStatus by
        /// its StatusBez.
        /// </summary>
        private readonly ComboBox moveTo = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "StatusBez" };

        public BelegstatusDeleteView([ServiceDependency] WorkItem workItem, [ServiceDependency] IDmsDataManger dmsDataManger)
        {
            this.workItem = workItem;
            this.dmsDataManger = dmsDataManger;
            this.Name = "BelegstatusDeleteView";
            // The label, added after the combo box, is docked above it.
            this.Controls.Add(this.moveTo);
            this.Controls.Add(this.selected);
            // Every change of the pick replaces the state entry. Until the user picks once, this
            // handler has not run and MoveToKey holds whatever the state already had.
            this.moveTo.SelectedIndexChanged += (sender, e) => this.workItem.State[MoveToKey] = this.moveTo.SelectedItem as IStatus;
            this.info = DialogButtons.Add(this, workItem, "Belegstatus löschen", "PeldeRel.Configuration.Presentation.BelegstatusDeleteSave", "PeldeRel.Configuration.Presentation.BelegstatusDeleteClose", new System.Drawing.Size(400, 120));
        }

        private readonly Torderel.Framework.Windows.Forms.WindowSmartPartInfo info;

        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType) => this.info;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var status = this.workItem.State[SelectedKey] as IStatus;
            this.selected.Text = status?.StatusBez;
            // Each receipt status is offered except the one whose StatusId matches the status
            // being deleted. With no status in the state, the label stays empty and the filter
            // compares each StatusId with null.
            this.moveTo.Items.AddRange(this.dmsDataManger.GetBelegstatusData().Where(s => s.StatusId != status?.StatusId).Cast<object>().ToArray());
        }
    }
}
