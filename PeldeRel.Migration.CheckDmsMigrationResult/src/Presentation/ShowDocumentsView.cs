/*
 * Shows a modal dialog that lists migration repository entries in a grid, with a headline and
 * optional Print and Save buttons. The host injects services and state values before the control
 * loads, and OnLoad turns them into texts, button visibility and grid data in one pass. Saving
 * only picks a file path; the work item writes the XML. Printing and closing act on the grid and
 * the hosting form directly, and Dispose unhooks the handlers that OnLoad attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation {
    /// <summary>
    /// The host creates the view through this smart-part key; the headline, the list and the button
    /// visibility all come from state, so the caller decides which list it shows.
    /// </summary>
    [SmartPart( "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart" )]
    public class ShowDocumentsView : UserControl, ISmartPartInfoProvider {
        /// <summary>
        /// Maps the codes stored in grid column 2 to display texts; it is static, so it is built
        /// once and shared by every instance.
        /// </summary>
        private static readonly ValueListItem[] ArchiveValueList = new List<ValueListItem>(
            new ValueListItem[] {
                new ValueListItem("0", "Dokument"),
                new ValueListItem("1", "Beleg"),
                new ValueListItem("2", "Dokument")
            }).ToArray();

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose has to use a
        /// null-conditional call.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Tells the host to show the view as a modal window centred on its parent, with no icon
        /// and no taskbar entry; the title is filled in at load time.
        /// </summary>
        private WindowSmartPartInfo _windowSmartPartInfo;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _labelHeadline;
        private Button _buttonClose;
        private ExtendedGrid _extendedGrid;
        private TableLayoutPanel _tableLayoutPanelButtons;
        private Button _buttonSaveAs;
        private Button _buttonPrint;

        /// <summary>
        /// The Save handler casts this to IShowMissingDocumentsWorkItem; if the work item is of any
        /// other type, the click does nothing.
        /// </summary>
        [ServiceDependency]
        public UIWorkItem WorkItem { get; set; }
        /// <summary>
        /// Must be injected before OnLoad runs, because every button text and the window title are
        /// read through it there.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowDocumentsView"/> class.
        /// </summary>
        public ShowDocumentsView() {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the smart part info for the view.
        /// </summary>
        /// <param name="smartPartInfoType">The smart part info type.</param>
        /// <returns>Smart part info object.</returns>
        public ISmartPartInfo GetSmartPartInfo( Type smartPartInfoType ) {
            // Returns the same info object whatever type is requested.
            return _windowSmartPartInfo;
        }

        /// <summary>
        /// This event should be fired every time you change any property
        /// in the smart part info which would change the visual representation
        /// of the view. For example, if you change the window title
        /// you can call:
        /// <code>
        ///     this.FireRefreshSmartPartInfo();
        /// </code>
        /// to strongly advise the hosting environment to update its representation
        /// of this view.
        /// </summary>
        public event EventHandler RefreshSmartPartInfo;

        /// <summary>
        /// Read only once, in FillDataGrid during OnLoad, so it must be set before the view loads;
        /// a later change does not rebind the grid.
        /// </summary>
        [State( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.DocumentList" )]
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> DmsClassicRepositoryEntries { get; set; }

        /// <summary>
        /// A bool defaults to false, so both buttons stay hidden unless the state sets them to
        /// true.
        /// </summary>
        [State( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SaveButtonVisible" )]
        public bool SaveButtonVisible { get; set; }

        [State( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.PrintButtonVisible" )]
        public bool PrintButtonVisible { get; set; }

        [State( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.HeadlineDocumentList" )]
        public string HeadLine { get; set; }

        protected override void OnLoad( EventArgs e ) {
            base.OnLoad(e);

            // The title is set and the host is notified before anything else, so the window
            // caption is right when it first appears.
            SetWindowSmartPartInfoDetails();

            _labelHeadline.Text = HeadLine;

            _buttonSaveAs.Text = ResourceDataManager.Get<string>("MissingDocumentListButtonSaveAsText");
            _buttonSaveAs.Click += OnSaveAsClicked;

            _buttonClose.Text = ResourceDataManager.Get<string>("ButtonCloseText");
            _buttonClose.Click += CloseDialog;

            _buttonPrint.Text = ResourceDataManager.Get<string>("ButtonPrintText");
            _buttonPrint.Click += OnPrintClicked;

            _buttonSaveAs.Visible = SaveButtonVisible;
            _buttonPrint.Visible = PrintButtonVisible;

            // Runs last, after texts and visibility are in place, because it depends on the bound
            // list.
            FillDataGrid();
        }

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                _buttonSaveAs.Click -= OnSaveAsClicked;
                _buttonPrint.Click -= OnPrintClicked;
                _buttonClose.Click -= CloseDialog;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetWindowSmartPartInfoDetails() {
            _windowSmartPartInfo.Title = ResourceDataManager.Get<string>("ShowMissingDocumentsTitle");
            FireRefreshSmartPartInfo();
        }

        /// <summary>
        /// The DataSource must be assigned first, since that is what creates the band-0 columns;
        /// after that, column 1 shows day, month, year, hours and minutes, and column 2 shows the
        /// mapped texts.
        /// </summary>
        private void FillDataGrid() {
            _extendedGrid.DataSource = DmsClassicRepositoryEntries;

            _extendedGrid.GetColumn(0, 1).Format = "dd.MM.yyyy HH:mm";
            _extendedGrid.GetColumn(0, 2).SetValueList(ArchiveValueList);

            // Sizes each column to fit the content of every row in the band, then left-aligns the
            // data.
            var columns = _extendedGrid.GetColumns(0);
            foreach(GridColumn column in columns) {
                column.PerformAutoSize(PerformAutoSizeType.AllRowsInBand, true);
                column.DataAlignment = Alignment.Left;
            }
        }

        private void CloseDialog( object sender, EventArgs e ) {
            // Does nothing when the view is not hosted in a form.
            ParentForm?.Close();
        }

        /// <summary>
        /// The file name is only a suggested default; if the user cancels, nothing is saved.
        /// </summary>
        private void OnSaveAsClicked( object sender, EventArgs e ) {
            var saveFileDialog = new SaveFileDialog {
                Filter = @"XML Datei (*.xml)|*.xml",
                FileName = @"DocumentErrorLog.xml"
            };

            if( saveFileDialog.ShowDialog().Equals(DialogResult.OK) ) {
                (WorkItem as IShowMissingDocumentsWorkItem)?.SaveAsErrorXml(saveFileDialog.FileName);
            }
        }

        private void OnPrintClicked(object sender, EventArgs e) {
            // Prints the grid as it is currently laid out on screen.
            _extendedGrid.Print(null, null, GridPrintMode.WYSIWYG);
        }

        private void FireRefreshSmartPartInfo() {
            // Does nothing when no handler has subscribed.
            RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a table with the headline, then the grid, which takes all remaining height, then
        /// the button row, then a fixed 13-pixel spacer row; in the button row, a 100% first column
        /// pushes Print, Save and Close to the right, and their placeholder texts are replaced in
        /// OnLoad.
        /// </summary>
        private void InitializeComponent() {
            this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._labelHeadline = new System.Windows.Forms.Label();
            this._extendedGrid = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this._buttonClose = new System.Windows.Forms.Button();
            this._buttonSaveAs = new System.Windows.Forms.Button();
            this._buttonPrint = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _windowSmartPartInfo
            // 
            this._windowSmartPartInfo.AcceptButton = null;
            this._windowSmartPartInfo.CancelButton = null;
            this._windowSmartPartInfo.Description = "";
            this._windowSmartPartInfo.MinimizeBox = false;
            this._windowSmartPartInfo.Modal = true;
            this._windowSmartPartInfo.ShowIcon = false;
            this._windowSmartPartInfo.ShowInTaskbar = false;
            this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._windowSmartPartInfo.Title = "";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._labelHeadline, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._extendedGrid, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelButtons, 0, 2);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(622, 292);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _labelHeadline
            // 
            this._labelHeadline.AutoSize = true;
            this._labelHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelHeadline.Location = new System.Drawing.Point(3, 5);
            this._labelHeadline.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this._labelHeadline.Name = "_labelHeadline";
            this._labelHeadline.Size = new System.Drawing.Size(616, 17);
            this._labelHeadline.TabIndex = 0;
            this._labelHeadline.Text = "LabelHeadline";
            // 
            // _extendedGrid
            // 
            this._extendedGrid.ActiveCell = null;
            this._extendedGrid.ActiveRow = null;
            this._extendedGrid.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.None;
            this._extendedGrid.BodyContextMenuKey = null;
            this._extendedGrid.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.OnCellChange;
            this._extendedGrid.CommandBarHost = null;
            this._extendedGrid.DefaultSettings = null;
            this._extendedGrid.DefaultSettingsContextKey = null;
            this._extendedGrid.DeferredCalculationsEnabled = false;
            this._extendedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._extendedGrid.GotoSearchStrategy = null;
            this._extendedGrid.GridSettingsChanged = false;
            this._extendedGrid.GroupByRowContextMenuKey = null;
            this._extendedGrid.HeaderContextMenuKey = null;
            this._extendedGrid.InputDataPrompt = "Please enter a filter criteria.";
            this._extendedGrid.Key = null;
            this._extendedGrid.Location = new System.Drawing.Point(3, 30);
            this._extendedGrid.Name = "_extendedGrid";
            this._extendedGrid.NoDataPrompt = "No data available";
            this._extendedGrid.OwnerWorkItem = null;
            this._extendedGrid.PrintTorderelIcon = false;
            this._extendedGrid.PrintFooter = false;
            this._extendedGrid.PrintHeader = false;
            this._extendedGrid.PrintOrientationLandscape = false;
            this._extendedGrid.ResetColumnCaption = true;
            this._extendedGrid.SelectedValue = null;
            this._extendedGrid.SimpleSearchProvider = null;
            this._extendedGrid.Size = new System.Drawing.Size(616, 213);
            this._extendedGrid.TabIndex = 3;
            this._extendedGrid.UniversalLayoutGridSettings = null;
            this._extendedGrid.UniversalLayoutGridSettingsContext = null;
            this._extendedGrid.UseCalcManager = false;
            this._extendedGrid.UseDefaultColors = true;
            this._extendedGrid.ValueMember = null;
            // 
            // _tableLayoutPanelButtons
            // 
            this._tableLayoutPanelButtons.AutoSize = true;
            this._tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelButtons.ColumnCount = 4;
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelButtons.Controls.Add(this._buttonClose, 3, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._buttonSaveAs, 2, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._buttonPrint, 1, 0);
            this._tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 246);
            this._tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            this._tableLayoutPanelButtons.RowCount = 1;
            this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelButtons.Size = new System.Drawing.Size(622, 33);
            this._tableLayoutPanelButtons.TabIndex = 4;
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.AutoSize = true;
            this._buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonClose.Location = new System.Drawing.Point(544, 3);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(75, 27);
            this._buttonClose.TabIndex = 2;
            this._buttonClose.Text = "Beenden";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // _buttonSaveAs
            // 
            this._buttonSaveAs.AutoSize = true;
            this._buttonSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonSaveAs.Location = new System.Drawing.Point(456, 3);
            this._buttonSaveAs.Name = "_buttonSaveAs";
            this._buttonSaveAs.Size = new System.Drawing.Size(82, 27);
            this._buttonSaveAs.TabIndex = 3;
            this._buttonSaveAs.Text = "Speichern";
            this._buttonSaveAs.UseVisualStyleBackColor = true;
            // 
            // _buttonPrint
            // 
            this._buttonPrint.AutoSize = true;
            this._buttonPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonPrint.Location = new System.Drawing.Point(379, 3);
            this._buttonPrint.Name = "_buttonPrint";
            this._buttonPrint.Size = new System.Drawing.Size(71, 27);
            this._buttonPrint.TabIndex = 3;
            this._buttonPrint.Text = "Drucken";
            this._buttonPrint.UseVisualStyleBackColor = true;
            // 
            // ShowDocumentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "ShowDocumentsView";
            this.Size = new System.Drawing.Size(622, 292);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._tableLayoutPanelButtons.ResumeLayout(false);
            this._tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
