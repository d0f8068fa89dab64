/*
 * Shows the hierarchical index data in a single-row grid below a hint text and a severity icon, as
 * a fixed modal dialog described by the window smart-part info. The controller is injected through
 * the Controller property, and its PropertyChanged events drive the updates of hint, icon and
 * grid. Selecting a row bound to a data item enables OK. OK closes the parent form and passes the
 * item to the controller, while Cancel is wired only as the dialog's cancel button.
 */
using System;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

using System.Drawing;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Threading;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    [SmartPart("Microparts.MultiIndexHierarchicalDataView")]
    public class MultiIndexHierarchicalDataView : UserControl, ISmartPartInfoProvider
    {
        private MultiIndexHierarchicalDataController _controller;

        private IContainer components;
        private ExtendedTableLayoutPanel extendedTableLayoutBack;
        private ExtendedGrid extGridDataHierarchy;
        private Button buttonOk;
        private Button buttonCancel;
        private WindowSmartPartInfo windowSmartPartInfo;
        private PictureBox pictureBoxSeverity;
        private Label labelHint;
        private SmartPartInfoProvider infoProvider;

        public MultiIndexHierarchicalDataView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The object builder creates a new controller when none is present, and the setter
        /// subscribes to its PropertyChanged.
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public MultiIndexHierarchicalDataController Controller
        {
            get { return _controller; }
            set
            {
                _controller = value;
                if (_controller != null)
                {
                    _controller.PropertyChanged += OnHierarchicalDataControllerPropertyChanged;
                }
            }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) { return infoProvider.GetSmartPartInfo(smartPartInfoType); }
        public event EventHandler RefreshSmartPartInfo;

        protected override void OnLoad(EventArgs e)
        {
            InitializeControls();
            base.OnLoad(e);
        }

        /// <summary>
        /// Holds the item bound to the selected row; it is null while nothing valid is selected,
        /// and OK is enabled exactly when it is set.
        /// </summary>
        private MultiIndexHierarchicalDataItem CurrentSelection { get; set; }

        private void InitializeControls()
        {
            // OK starts disabled until a row bound to a data item is picked.
            extGridDataHierarchy.SetAllColumnHeadersVisible(false);
            extGridDataHierarchy.SelectionMode = GridSelectionMode.Row;
            extGridDataHierarchy.MultiSelect = false;
            buttonOk.Enabled = false;
        }

        private void UpdatePresentationInfo(MultiIndexHierarchicalDataPresentationInfo presentationInfo)
        {
            if (presentationInfo != null)
            {
                // Layout is suspended while the icon size and hint text change, then resumed with
                // an immediate relayout so both changes land in one pass.
                extendedTableLayoutBack.SuspendLayout();
                UpdateSeverityImage(presentationInfo.HintSeverity);
                UpdateHintText(presentationInfo.HintText);
                extendedTableLayoutBack.ResumeLayout(true);
            }
        }

        private void UpdateSeverityImage(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                // The box is 4 pixels larger than the bitmap in each direction, so a 16x16 icon
                // gives a 20x20 box; a null bitmap leaves the previous image in place.
                pictureBoxSeverity.Width = bitmap.Width + 4;
                pictureBoxSeverity.Height = bitmap.Height + 4;
                pictureBoxSeverity.Image = bitmap;
            }
        }

        private void UpdateHintText(string hintText)
        {
            labelHint.AutoSize = true;
            labelHint.Text = hintText;
        }

        private void UpdateHierarchicalData(IBindingList bindingList)
        {
            if (bindingList != null)
            {
                extGridDataHierarchy.DataSource = new BindingSource { DataSource = bindingList };
                extGridDataHierarchy.DataSourceChangedOption = DataSourceChangedOptions.UpdateRecentView;
                // Posting to the current synchronization context queues the formatting on the UI
                // message loop, so it runs only after the current handler has returned.
                SynchronizationContext.Current.Post(state =>
                {
                    FormatGrid();
                }, null);
            }
        }

        /// <summary>
        /// Because the method is async void, each await resumes on the UI context and exceptions
        /// surface there. The first pass waits 40 ms and hides the column headers of every band;
        /// the second waits again and auto-sizes every band over all its rows. BandsCount is read
        /// afresh in each loop.
        /// </summary>
        private async void FormatGrid()
        {
            await Task.Delay(40);
            for (int i = 0; i < extGridDataHierarchy.BandsCount; i++)
            {
                extGridDataHierarchy.SetColumnHeadersVisible(i, false);
            }
            await Task.Delay(40);
            for (int i = 0; i < extGridDataHierarchy.BandsCount; i++)
            {
                extGridDataHierarchy.PerformAutoSize(i, PerformAutoSizeType.AllRowsInBand, true);
            }
        }

        private void ResetSelectionInfo()
        {
            buttonOk.Enabled = false;
            CurrentSelection = null;
        }

        private void FireRefreshSmartPartInfo()
        {
            RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
        }

        private void OnHierarchicalDataControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Uses an ordinal match on the controller's constants; any other property name is
            // ignored.
            if (string.Equals(e.PropertyName, MultiIndexHierarchicalDataController.PropertyPresentationInfo, StringComparison.Ordinal))
            {
                UpdatePresentationInfo(Controller.PresentationInfo);
                return;
            }

            if (string.Equals(e.PropertyName, MultiIndexHierarchicalDataController.PropertyHierarchicalData, StringComparison.Ordinal))
            {
                UpdateHierarchicalData(Controller.HierarchicalData);
                return;
            }
        }

        private void OnButtonOkClicked(object sender, EventArgs e)
        {
            // The hosting form is closed first, and only then is the current selection passed to
            // the controller.
            ParentForm?.Close();
            Controller.SelectionHierarchicalDataItem(CurrentSelection);
        }

        private void OnGridDataHierarchySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e != null)
            {
                if (e.Selection is GridSelection selection)
                {
                    // Only the first selected row is read, which matches the single-row selection
                    // set in InitializeControls.
                    var gridRow = selection.Rows[0];
                    if (gridRow != null && gridRow.BindedObject != null)
                    {
                        // A row whose bound object is not a data item clears the selection, as
                        // do a missing row or bound object, a non-grid selection or null arguments.
                        if (gridRow.BindedObject is MultiIndexHierarchicalDataItem itemSelected)
                        {
                            CurrentSelection = itemSelected;
                            buttonOk.Enabled = true;
                            return;
                        }
                        ResetSelectionInfo();
                        return;
                    }
                    else
                    {
                        ResetSelectionInfo();
                        return;
                    }
                }
                else
                {
                    ResetSelectionInfo();
                    return;
                }
            }
            else
            {
                ResetSelectionInfo();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            infoProvider = new SmartPartInfoProvider();
            windowSmartPartInfo = new WindowSmartPartInfo();
            buttonOk = new Button();
            buttonCancel = new Button();
            extendedTableLayoutBack = new ExtendedTableLayoutPanel();
            extGridDataHierarchy = new ExtendedGrid();
            pictureBoxSeverity = new PictureBox();
            labelHint = new Label();
            extendedTableLayoutBack.SuspendLayout();
            ((ISupportInitialize)pictureBoxSeverity).BeginInit();
            SuspendLayout();
            //
            // windowSmartPartInfo
            //
            windowSmartPartInfo.AcceptButton = buttonOk;
            windowSmartPartInfo.BorderStyle = FormBorderStyle.FixedDialog;
            windowSmartPartInfo.CancelButton = buttonCancel;
            windowSmartPartInfo.Description = "";
            windowSmartPartInfo.MaximizeBox = false;
            windowSmartPartInfo.MinimizeBox = false;
            windowSmartPartInfo.Modal = true;
            windowSmartPartInfo.StartPosition = FormStartPosition.CenterParent;
            windowSmartPartInfo.Title = "";
            infoProvider.Items.Add(windowSmartPartInfo);
            //
            // buttonOk
            //
            buttonOk.Location = new Point(410, 429);
            buttonOk.Margin = new Padding(0, 3, 0, 3);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 23);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "&OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += OnButtonOkClicked;
            //
            // buttonCancel
            //
            buttonCancel.Location = new Point(515, 429);
            buttonCancel.Margin = new Padding(0, 3, 0, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "&Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // extendedTableLayoutBack
            //
            extendedTableLayoutBack.ColumnCount = 8;
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle());
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle());
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle());
            extendedTableLayoutBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.Controls.Add(extGridDataHierarchy, 1, 3);
            extendedTableLayoutBack.Controls.Add(buttonOk, 4, 5);
            extendedTableLayoutBack.Controls.Add(buttonCancel, 6, 5);
            extendedTableLayoutBack.Controls.Add(pictureBoxSeverity, 1, 1);
            extendedTableLayoutBack.Controls.Add(labelHint, 3, 1);
            extendedTableLayoutBack.Dock = DockStyle.Fill;
            extendedTableLayoutBack.Location = new Point(0, 0);
            extendedTableLayoutBack.Name = "extendedTableLayoutBack";
            extendedTableLayoutBack.RowCount = 7;
            extendedTableLayoutBack.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.RowStyles.Add(new RowStyle());
            extendedTableLayoutBack.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            extendedTableLayoutBack.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.RowStyles.Add(new RowStyle());
            extendedTableLayoutBack.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            extendedTableLayoutBack.Size = new Size(620, 460);
            extendedTableLayoutBack.TabIndex = 0;
            //
            // extGridDataHierarchy
            //
            extGridDataHierarchy.ActiveCell = null;
            extGridDataHierarchy.ActiveRow = null;
            extGridDataHierarchy.AlphaNumericComparisonMode = AlphaNumericComparisonMode.None;
            extGridDataHierarchy.BodyContextMenuKey = null;
            extGridDataHierarchy.CalcFrequency = CalcFrequency.Synchronous;
            extendedTableLayoutBack.SetColumnSpan(extGridDataHierarchy, 6);
            extGridDataHierarchy.CommandBarHost = null;
            extGridDataHierarchy.DefaultSettings = null;
            extGridDataHierarchy.DefaultSettingsContextKey = null;
            extGridDataHierarchy.DeferredCalculationsEnabled = false;
            extGridDataHierarchy.Dock = DockStyle.Fill;
            extGridDataHierarchy.GotoSearchStrategy = null;
            extGridDataHierarchy.GridSettingsChanged = false;
            extGridDataHierarchy.GroupByRowContextMenuKey = null;
            extGridDataHierarchy.HeaderContextMenuKey = null;
            extGridDataHierarchy.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            extGridDataHierarchy.Key = null;
            extGridDataHierarchy.Location = new Point(8, 20);
            extGridDataHierarchy.Name = "extGridDataHierarchy";
            extGridDataHierarchy.NoDataPrompt = "Keine Daten vorhanden";
            extGridDataHierarchy.OwnerWorkItem = null;
            extGridDataHierarchy.PrintTorderelIcon = false;
            extGridDataHierarchy.PrintFooter = false;
            extGridDataHierarchy.PrintHeader = false;
            extGridDataHierarchy.PrintOrientationLandscape = false;
            extGridDataHierarchy.ResetColumnCaption = true;
            extGridDataHierarchy.SelectedValue = null;
            extGridDataHierarchy.SimpleSearchProvider = null;
            extGridDataHierarchy.Size = new Size(604, 398);
            extGridDataHierarchy.TabIndex = 0;
            extGridDataHierarchy.UniversalLayoutGridSettings = null;
            extGridDataHierarchy.UniversalLayoutGridSettingsContext = null;
            extGridDataHierarchy.UseCalcManager = false;
            extGridDataHierarchy.UseDefaultColors = true;
            extGridDataHierarchy.ValueMember = null;
            extGridDataHierarchy.SelectionChanged += OnGridDataHierarchySelectionChanged;
            //
            // pictureBoxSeverity
            //
            pictureBoxSeverity.Dock = DockStyle.Fill;
            pictureBoxSeverity.Location = new Point(8, 8);
            pictureBoxSeverity.Name = "pictureBoxSeverity";
            pictureBoxSeverity.Size = new Size(1, 1);
            pictureBoxSeverity.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxSeverity.TabIndex = 3;
            pictureBoxSeverity.TabStop = false;
            //
            // labelHint
            //
            extendedTableLayoutBack.SetColumnSpan(labelHint, 4);
            labelHint.Location = new Point(20, 5);
            labelHint.Name = "labelHint";
            labelHint.Size = new Size(0, 0);
            labelHint.TabIndex = 4;
            //
            // MultiIndexHierarchicalDataView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(extendedTableLayoutBack);
            Name = "MultiIndexHierarchicalDataView";
            Size = new Size(620, 460);
            extendedTableLayoutBack.ResumeLayout(false);
            extendedTableLayoutBack.PerformLayout();
            ((ISupportInitialize)pictureBoxSeverity).EndInit();
            ResumeLayout(false);
        }
    }
}
