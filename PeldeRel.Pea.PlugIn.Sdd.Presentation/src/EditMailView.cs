/*
 * The Sdd plug-in's view for a new e-mail address (missing from the repo; written for SddWorkItem.ShowMailEditDialog).
 * A modal window for the partner in the work item's State: the address, a note and whether to store the address in the
 * master data (preset when the selection dialog opened it, State "NewMail"; only with a partner). OK hands them to the
 * work item with the partner's type and reports OK; closing otherwise leaves the work item's preset Cancel.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Presentation
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using PeldeRel.Pea.PlugIn.Sdd.Business;
    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// A SmartPart shown as a window through the WindowSmartPartInfo it returns; it reads the
    /// partner and the preset flag from WorkItem.State and writes its result into the ISddWorkItem.
    /// </summary>
    [SmartPart("PeldeRel.Pea.PlugIn.Sdd.Presentation.EditMailView")]
    public class EditMailView : UserControl, ISmartPartInfoProvider
    {
        /// <summary>
        /// The same string MailSelectionView uses for its partner key, so both views read the same
        /// partner from State.
        /// </summary>
        private const string SddObjectKey = "PeldeRel.Pea.PlugIn.Sdd.Presentation.SddObject";
        /// <summary>
        /// The entry under this key only counts when it is a boxed true; see OnLoad.
        /// </summary>
        private const string NewMailKey = "PeldeRel.Pea.PlugIn.Sdd.Presentation.NewMail";

        private readonly Label labelPartner;
        private readonly TextBox textBoxMail;
        private readonly TextBox textBoxDescription;
        private readonly CheckBox checkBoxWriteToSdd;
        private readonly Button buttonOk;
        private readonly Button buttonCancel;
        private readonly WindowSmartPartInfo windowSmartPartInfo;
        /// <summary>
        /// Set in OnLoad; null when State holds no ISddObject under SddObjectKey, which disables
        /// storing.
        /// </summary>
        private ISddObject partner;

        public EditMailView()
        {
            // A fixed 110-pixel label column and a value column taking the rest; five rows for
            // partner, address, note, checkbox and buttons.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.labelPartner = new Label { Name = "labelPartner", AutoSize = true };
            this.textBoxMail = new TextBox { Name = "textBoxMail", Dock = DockStyle.Fill };
            this.textBoxDescription = new TextBox { Name = "textBoxDescription", Dock = DockStyle.Fill };
            this.checkBoxWriteToSdd = new CheckBox { Name = "checkBoxWriteToSdd", Text = "In den Stammdaten speichern", AutoSize = true };
            // OK starts disabled, and the TextChanged handler enables it only for a non-blank
            // trimmed address, e.g. "  " keeps it off, so OK cannot be clicked for an empty
            // address.
            this.buttonOk = new Button { Name = "buttonOk", Text = "OK", Enabled = false };
            this.buttonCancel = new Button { Name = "buttonCancel", Text = "Abbrechen" };
            this.textBoxMail.TextChanged += (sender, e) => this.buttonOk.Enabled = this.textBoxMail.Text.Trim().Length > 0;
            this.buttonOk.Click += this.OnOkClick;
            this.buttonCancel.Click += this.OnCancelClick;

            layout.Controls.Add(new Label { Text = "Partner:", AutoSize = true }, 0, 0);
            layout.Controls.Add(this.labelPartner, 1, 0);
            layout.Controls.Add(new Label { Text = "E-Mail-Adresse:", AutoSize = true }, 0, 1);
            layout.Controls.Add(this.textBoxMail, 1, 1);
            layout.Controls.Add(new Label { Text = "Bemerkung:", AutoSize = true }, 0, 2);
            layout.Controls.Add(this.textBoxDescription, 1, 2);
            layout.Controls.Add(this.checkBoxWriteToSdd, 1, 3);
            // The flow runs right to left, so the first-added Cancel sits at the right edge and OK
            // to its left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(this.buttonCancel);
            buttons.Controls.Add(this.buttonOk);
            layout.Controls.Add(buttons, 1, 4);
            this.Controls.Add(layout);
            this.Size = new Size(420, 170);

            // GetSmartPartInfo hands this out, so the host shows the view as a modal window with
            // no minimise or maximise box, with OK and Abbrechen as its accept and cancel buttons.
            this.windowSmartPartInfo = new WindowSmartPartInfo
            {
                Title = "Neue E-Mail-Adresse",
                Modal = true,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                Size = this.Size,
                AcceptButton = this.buttonOk,
                CancelButton = this.buttonCancel,
            };
        }

        /// <summary>
        /// Injected by the framework. It must implement ISddWorkItem, because SddWorkItem casts it
        /// and a different type throws InvalidCastException.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        private ISddWorkItem SddWorkItem
        {
            get { return (ISddWorkItem)this.WorkItem; }
        }

        /// <summary>
        /// Answers a null type, or any type the stored WindowSmartPartInfo is an instance of, such
        /// as an interface it implements; any other request gets null.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return smartPartInfoType == null || smartPartInfoType.IsInstanceOfType(this.windowSmartPartInfo) ? this.windowSmartPartInfo : null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The as cast yields null for an entry that is not an ISddObject, so the view still
            // opens, with an empty partner name.
            this.partner = this.WorkItem.State[SddObjectKey] as ISddObject;
            this.labelPartner.Text = this.partner == null ? string.Empty : this.partner.Name;
            this.checkBoxWriteToSdd.Enabled = this.partner != null;
            // true.Equals matches only a boxed true, so a null or false entry leaves the box
            // unchecked; without a partner it stays unchecked either way.
            this.checkBoxWriteToSdd.Checked = this.partner != null && true.Equals(this.WorkItem.State[NewMailKey]);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // The address is trimmed, but the note is passed on exactly as typed.
            this.SddWorkItem.Mail = this.textBoxMail.Text.Trim();
            this.SddWorkItem.Description = this.textBoxDescription.Text;
            this.SddWorkItem.WriteToSdd = this.checkBoxWriteToSdd.Checked;
            // Without a partner, the type falls back to Unknown, the value 0.
            this.SddWorkItem.Type = this.partner == null ? EnumSddObjectType.Unknown : this.partner.Type;
            // The result is written before the close, so it is already in place when the modal
            // window ends.
            this.SddWorkItem.DialogResult = DialogResult.OK;
            // ParentForm is the window hosting this view; closing it ends the modal display.
            this.ParentForm.Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.SddWorkItem.DialogResult = DialogResult.Cancel;
            this.ParentForm.Close();
        }
    }
}
