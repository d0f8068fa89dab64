/*
 * Modal dialog that lists scan sources by name in a one-column list and returns the one the user
 * picks through SelectedSource. SetData fills the rows, each carrying its ScanSource in Tag,
 * preselects the row equal to the current source, sets the OK button state and hooks the selection
 * handler. OnLoad then scrolls to the selected row or focuses the first one. OK copies the
 * selected row's source into SelectedSource and sets DialogResult to OK, while Cancel clears it.
 * SetData has to run before the dialog is shown, and SelectedSource is read after it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Extensions.Scanning.Processing.Interface;

namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    /// <summary>
    /// Dialog zur Auswahl einer Scan-Quelle.
    /// </summary>
    public class ScanSourceSelector : Form
    {
        /// <summary>
        /// Liste der anzuzeigenden ScanSource-Objekte.
        /// </summary>
        private IList<ScanSource> sources;

        /// <summary>
        /// Das vom Anwender ausgewählte, gültige ScanSource-Objekt.
        /// </summary>
        private ScanSource selectedSource;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private Panel pnlSource;

        /// <summary>
        /// Holds one row per source; each row's Tag holds its ScanSource, which is what OK returns.
        /// </summary>
        private ListView lvSource;

        /// <summary>
        /// Enabled only while a row is selected, and also the form's AcceptButton.
        /// </summary>
        private Button btnOK;

        private Button btnCancel;

        private Label lblQuelle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanSourceSelector"/> class.
        /// </summary>
        public ScanSourceSelector()
        {
            this.InitializeComponent();

            // View is Details with the header hidden, so the list needs exactly one column for its
            // rows to appear; Clear first drops any existing columns.
            var column = new ColumnHeader();
            try
            {
                column.Text = "Name";
                column.TextAlign = HorizontalAlignment.Left;
                this.lvSource.Columns.Clear();
                this.lvSource.Columns.Add(column);
            }
            catch
            {
                // Until Add succeeds the list does not own the column, so it is disposed here
                // before the exception is rethrown.
                column.Dispose();
                throw;
            }
        }

        #region Properties

        /// <summary>
        /// Liste der anzuzeigenden ScanSource-Objekte.
        /// </summary>
        private IList<ScanSource> Sources
        {
            get
            {
                return this.sources;
            }

            set
            {
                this.sources = value;
            }
        }

        /// <summary>
        ///   Das vom Anwender ausgewählte, gültige ScanSource-Objekt.
        /// </summary>
        public ScanSource SelectedSource
        {
            get
            {
                return this.selectedSource;
            }

            set
            {
                this.selectedSource = value;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Zeigt die Daten im Fenster an.
        /// </summary>
        /// <param name="scanSources">Liste der anzuzeigenden ScanSource-Objekte.</param>
        /// <param name="currentSource">Liste der aktuellen ScanSource-Objekt.</param>
        public void SetData(IList<ScanSource> scanSources, ScanSource currentSource)
        {
            // Rows are appended without clearing, so each call adds to any rows already present;
            // passing null for the list clears them instead.
            this.Sources = scanSources;
            this.SelectedSource = currentSource;
            if (this.Sources != null)
            {
                foreach (ScanSource scanSource in this.sources)
                {
                    // Sorting is Ascending, so rows appear ordered by name whatever the order of
                    // the list.
                    var lviSource = new ListViewItem(scanSource.Name);
                    lviSource.Tag = scanSource;
                    lviSource.Text = scanSource.Name;
                    this.lvSource.Items.Add(lviSource);
                }

                // Preselection compares each Tag with object.Equals, so it depends on ScanSource
                // equality; if nothing matches, no row is selected and OK stays disabled.
                if (currentSource != null)
                {
                    foreach (ListViewItem lviSource in this.lvSource.Items)
                    {
                        if (object.Equals(currentSource, lviSource.Tag))
                        {
                            lviSource.Selected = true;
                            // MultiSelect is off, so the first match is enough.
                            break;
                        }
                    }
                }
            }
            else
            {
                this.lvSource.Items.Clear();
            }

            // Spaltenkopf am weitesten ausfüllen
            this.lvSource.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            // OK-Button-Status aktualisieren
            this.SetStatusForOk();

            // Event-Handler zuweisen
            this.lvSource.ItemSelectionChanged -= this.LvSourceItemSelectionChanged;
            // Together with the removal just above, this keeps the handler attached only once even
            // when SetData runs more than once.
            this.lvSource.ItemSelectionChanged += this.LvSourceItemSelectionChanged;
        }

        /// <summary>
        /// Überwachung, daß wenigstens eine Quelle ausgewählt ist, sonst ist der OK-Button gesperrt.
        /// </summary>
        /// <param name="sender">sender-Objekt des Events</param>
        /// <param name="e">Eventargumente</param>
        private void LvSourceItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Selection and deselection events both refresh the button, so clearing the selection
            // disables OK.
            this.SetStatusForOk();
        }

        /// <summary>
        /// Überwachung, daß wenigstens eine Quelle ausgewählt ist, sonst ist der OK-Button gesperrt.
        /// </summary>
        private void SetStatusForOk()
        {
            // OK ends up enabled exactly when at least one row is selected at the time of the
            // call.
            if (this.lvSource != null && this.lvSource.SelectedItems.Count > 0)
            {
                this.btnOK.Enabled = true;
                return;
            }

            this.btnOK.Enabled = false;
        }

        /// <summary>
        /// Ereignismethode des OK-Buttons: setzt Auswahlwert entprechend der Auswahl des Anwenders und beendet das Fenster
        /// </summary>
        /// <param name="sender">sender-Objekt des Events</param>
        /// <param name="e">Eventargumente</param>
        private void BtnOkClick(object sender, EventArgs e)
        {
            ScanSource source = null;

            // With no selected row, source stays null and the dialog still closes with OK, so a
            // null SelectedSource can come with an OK result.
            if (this.lvSource.SelectedItems.Count > 0)
            {
                ListViewItem item = this.lvSource.SelectedItems[0];
                if (item != null)
                {
                    // A Tag that is not a ScanSource gives null through the as cast.
                    source = item.Tag as ScanSource;
                }
            }

            this.SelectedSource = source;
            // Setting DialogResult on a form shown modally closes it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Ereignismethode des Cancel-Buttons: setzt Auswahlwert auf Null und beendet das Fenster
        /// </summary>
        /// <param name="sender">sender-Objekt des Events</param>
        /// <param name="e">Eventargumente</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Escape also reaches this handler because btnCancel is the form's CancelButton, so
            // SelectedSource is null after any cancel.
            this.SelectedSource = null;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OnLoad-Ereignisbehandlungsroutine.
        /// </summary>
        /// <param name="e">Eventargumente</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.lvSource.Items.Count > 0)
            {
                // A preselected row is scrolled into view; otherwise the first row only gets
                // focus, not selection, so OK stays disabled until the user picks a row.
                if (this.lvSource.SelectedItems.Count > 0)
                {
                    this.lvSource.SelectedItems[0].EnsureVisible();
                }
                else
                {
                    this.lvSource.FocusedItem = this.lvSource.Items[0];
                }
            }

            // Keyboard focus goes to the list, so arrow keys move through the sources at once.
            this.lvSource.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Wenn <c>true</c>, müssen alle notwendigen Ressourcen freigegeben werden.<c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching first means that clearing the rows below cannot reach
                // LvSourceItemSelectionChanged.
                this.lvSource.ItemSelectionChanged -= this.LvSourceItemSelectionChanged;

                // Dropping these references stops the form from keeping the source objects alive.
                this.Sources = null;
                this.SelectedSource = null;

                if (this.lvSource != null)
                {
                    this.lvSource.Items.Clear();
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblQuelle = new Label();
            this.pnlSource = new Panel();
            this.lvSource = new ListView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlSource.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.lblQuelle, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlSource, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 5, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new Size(304, 162);
            this.tableLayoutPanel1.TabIndex = 0;

            // lblQuelle
            this.tableLayoutPanel1.SetColumnSpan(this.lblQuelle, 5);
            this.lblQuelle.Dock = DockStyle.Fill;
            this.lblQuelle.Location = new Point(10, 10);
            this.lblQuelle.Margin = new Padding(0);
            this.lblQuelle.Name = "lblQuelle";
            this.lblQuelle.Size = new Size(284, 21);
            this.lblQuelle.TabIndex = 1;
            this.lblQuelle.Text = "Quellen:";

            // pnlsource
            this.tableLayoutPanel1.SetColumnSpan(this.pnlSource, 5);
            this.pnlSource.Controls.Add(this.lvSource);
            this.pnlSource.Dock = DockStyle.Fill;
            this.pnlSource.Location = new Point(10, 31);
            this.pnlSource.Margin = new Padding(0);
            this.pnlSource.Name = "pnlSource";
            this.pnlSource.Size = new Size(284, 88);
            this.pnlSource.TabIndex = 2;

            // lvSource
            this.lvSource.Dock = DockStyle.Fill;
            this.lvSource.FullRowSelect = true;
            this.lvSource.HeaderStyle = ColumnHeaderStyle.None;
            this.lvSource.HideSelection = false;
            this.lvSource.Location = new Point(0, 0);
            this.lvSource.Margin = new Padding(0);
            this.lvSource.MultiSelect = false;
            this.lvSource.Name = "lvSource";
            this.lvSource.ShowGroups = false;
            this.lvSource.Size = new Size(284, 88);
            this.lvSource.Sorting = SortOrder.Ascending;
            this.lvSource.TabIndex = 0;
            this.lvSource.UseCompatibleStateImageBehavior = false;
            this.lvSource.View = System.Windows.Forms.View.Details;

            // btnOK
            this.btnOK.Location = new Point(124, 129);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += this.BtnOkClick;

            // btnCancel
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(214, 129);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += this.BtnCancelClick;

            // ScanSourceSelector
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(304, 162);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(320, 200);
            this.Name = "ScanSourceSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Quelle wählen";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlSource.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
