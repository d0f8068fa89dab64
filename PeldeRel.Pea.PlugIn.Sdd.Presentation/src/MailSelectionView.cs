/*
 * The Sdd plug-in's e-mail address selection view (missing from the repo; written for SddWorkItem.ShowMailSelectionDialog).
 * A modal window that lists the partner's addresses from the work item's State (the data set's table "Mail": address,
 * note, standard, from). OK adds the IMailInfo of each selected row to SelectedMailInfo and reports OK; "Neu..." opens
 * the edit dialog for the same partner (ShowMailEditDialog()) and lists the addresses again, as the work item put them
 * into State after a write. Closing otherwise leaves the work item's preset Cancel.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Presentation
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Pea.PlugIn.Sdd.Business;
    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// A SmartPart shown as a modal selection window; it reads the data set and the partner from
    /// WorkItem.State and returns the chosen IMailInfo objects through
    /// ISddWorkItem.SelectedMailInfo.
    /// </summary>
    [SmartPart("PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionView")]
    public class MailSelectionView : UserControl, ISmartPartInfoProvider
    {
        private const string DataSetKey = "PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionDataSet";
        /// <summary>
        /// The same string EditMailView uses, so both views read the same partner from State.
        /// </summary>
        private const string SddObjectKey = "PeldeRel.Pea.PlugIn.Sdd.Presentation.SddObject";

        private readonly Label labelPartner;
        private readonly DataGridView gridMail;
        private readonly Button buttonNew;
        private readonly Button buttonOk;
        private readonly Button buttonCancel;
        private readonly WindowSmartPartInfo windowSmartPartInfo;

        public MailSelectionView()
        {
            this.labelPartner = new Label { Name = "labelPartner", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            // Read-only and whole-row, with multi-select on, so one OK can hand over several
            // addresses; the columns share the grid's width.
            this.gridMail = new DataGridView
            {
                Name = "gridMail",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            // The column with the IMailInfo itself only maps a row back to its address.
            this.gridMail.DataBindingComplete += (sender, e) =>
            {
                // Contains guards against a table without that column. The handler runs after
                // every rebinding, including the one ShowMails does after Neu..., so the column
                // stays hidden. Hiding it keeps the value in each DataRowView for OnOkClick.
                if (this.gridMail.Columns.Contains("MailInfo"))
                {
                    this.gridMail.Columns["MailInfo"].Visible = false;
                }
            };
            this.buttonNew = new Button { Name = "buttonNew", Text = "Neu...", Dock = DockStyle.Left };
            this.buttonOk = new Button { Name = "buttonOk", Text = "OK", Dock = DockStyle.Right };
            this.buttonCancel = new Button { Name = "buttonCancel", Text = "Abbrechen", Dock = DockStyle.Right };
            this.buttonNew.Click += this.OnNewClick;
            this.buttonOk.Click += this.OnOkClick;
            this.buttonCancel.Click += this.OnCancelClick;

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(this.buttonNew);
            buttons.Controls.Add(this.buttonCancel);
            // Docking works from the last-added control backwards: OK takes the right edge first,
            // Cancel sits to its left, and Neu... takes the left edge.
            buttons.Controls.Add(this.buttonOk);
            // Following the same rule, the bottom panel and the top label claim their space before
            // the grid, which was added first and fills the rest.
            this.Controls.Add(this.gridMail);
            this.Controls.Add(this.labelPartner);
            this.Controls.Add(buttons);
            this.Size = new Size(520, 280);

            this.windowSmartPartInfo = new WindowSmartPartInfo
            {
                Title = "E-Mail-Adressen auswählen",
                Modal = true,
                MinimizeBox = false,
                ShowInTaskbar = false,
                Size = this.Size,
                AcceptButton = this.buttonOk,
                CancelButton = this.buttonCancel,
            };
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        private ISddWorkItem SddWorkItem
        {
            get { return (ISddWorkItem)this.WorkItem; }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return smartPartInfoType == null || smartPartInfoType.IsInstanceOfType(this.windowSmartPartInfo) ? this.windowSmartPartInfo : null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The as cast yields null for an entry that is not an ISddObject, which leaves the
            // label empty.
            var partner = this.WorkItem.State[SddObjectKey] as ISddObject;
            this.labelPartner.Text = partner == null ? string.Empty : partner.Name;
            this.ShowMails();
        }

        private void ShowMails()
        {
            // Without a data set, the grid is unbound and empty; DataTableCollection's name
            // indexer returns null when there is no "Mail" table, with the same result.
            var dataSet = this.WorkItem.State[DataSetKey] as DataSet;
            this.gridMail.DataSource = dataSet == null ? null : dataSet.Tables["Mail"];
        }

        private void OnNewClick(object sender, EventArgs e)
        {
            // The edit dialog is modal, so ShowMails runs only after it closes; it then binds
            // whatever the work item now has in State under DataSetKey.
            this.SddWorkItem.ShowMailEditDialog();
            this.ShowMails();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // SelectedRows follows the order of selection; sorting by Index hands the addresses
            // over top to bottom, e.g. clicking row 3 and then row 1 adds row 1 first.
            foreach (DataGridViewRow row in this.gridMail.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
            {
                // Each bound row is a DataRowView, and its hidden MailInfo column holds the
                // IMailInfo object itself, so nothing is rebuilt from the shown text. Add appends,
                // so entries already in SelectedMailInfo stay.
                this.SddWorkItem.SelectedMailInfo.Add((IMailInfo)((DataRowView)row.DataBoundItem)["MailInfo"]);
            }

            // OK is reported only after every selected address has been added; with no selection,
            // it reports OK with nothing added.
            this.SddWorkItem.DialogResult = DialogResult.OK;
            this.ParentForm.Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Cancel adds no addresses to SelectedMailInfo.
            this.SddWorkItem.DialogResult = DialogResult.Cancel;
            this.ParentForm.Close();
        }
    }
}
