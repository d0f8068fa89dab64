/*
 * Shows a table with one row per area mapping: the classic area's ID and name, then a picker for
 * the client-related target and a picker for the case-file-related target. Assigning AreaMappings
 * rebuilds the table. Each mapping gets a row at index 1 onward, which is created once from
 * AreasDmsClassic and the two option dictionaries and reused on later assignments. Each choice
 * cell is then synced from its AreaMappingChoice. A user pick writes the area ID and standard flag
 * back into the choice held in the combo box's Tag and raises SelectedValueChanged. OwnerWorkItem
 * and the three dictionaries must be set before AreaMappings, because row creation resolves the
 * skinning service and looks areas up by Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.ViewModels;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Presentation.AreaConfiguration
{
    public class AreaMappingListControl : UserControl
    {
        /// <summary>
        /// The default margin is DPI-scaled. It is used on every side of the created labels and as
        /// the right gap after the ID column.
        /// </summary>
        private static readonly int MarginDefault = DpiDrawUtil.GetScaledValue(3);
        /// <summary>
        /// The right margin for the name labels and placeholder labels separates them from the next
        /// column.
        /// </summary>
        private static readonly int MarginBetweenColumns = DpiDrawUtil.GetScaledValue(20);
        
        /// <summary>
        /// These are table column indexes. Column 0 holds the ID, column 1 the classic name, and
        /// column 3 is the fixed 20-pixel spacer set up in InitializeComponent.
        /// </summary>
        private const int ColumnClientRelated = 2;
        private const int ColumnCaseFileRelated = 4;
        
        private IList<AreaMapping> _areaMappings;
        /// <summary>
        /// This is keyed by the classic area's Guid, which CreateRow looks up with
        /// AreaMapping.AreaDmsClassic.
        /// </summary>
        private IDictionary<Guid, AreaClassic> _areasDmsClassic;
        /// <summary>
        /// This maps a classic area Guid to the options offered in that row's picker. The
        /// BindingList instance becomes the combo box's DataSource, and it is compared by reference
        /// on each update.
        /// </summary>
        private IDictionary<Guid, BindingList<UiArea>> _areasDocumentsClientRelated;
        private IDictionary<Guid, BindingList<UiArea>> _areasDocumentsCaseFileRelated;
        private ISkinningManager _skinningManager;

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanelAreaMapping;
        private XmlLabel _xmlLabelCaptionDmsClassicAreas;
        private XmlLabel _xmlLabelCaptionDocumentsClients;
        private XmlLabel _xmlLabelCaptionDocumentsCaseFile;
        private XmlLabel _xmlLabelCaptionDmsClassicAreaId;
        private ErrorProvider _errorProvider;

        private ISkinningManager SkinningManager
        {
            // The service is resolved on first use from the owner work item's services.
            // OwnerWorkItem must therefore be set before the first combo box is created.
            get { return _skinningManager ?? (_skinningManager = OwnerWorkItem.Services.Get<ISkinningManager>(true)); }
        }

        public UIWorkItem OwnerWorkItem { get; set; }
        /// <summary>
        /// This is read only while a cell is configured. A change takes effect the next time
        /// AreaMappings is assigned.
        /// </summary>
        public bool IsErrorProviderVisible { get; set; }
        public string ErrorProviderText { get; set; }
        public Icon ErrorProviderIcon { get; set; }
        /// <summary>
        /// This text is shown in place of a hidden client-related picker; EmptyCaseFileCellText
        /// plays the same role for case-file cells.
        /// </summary>
        public string EmptyClientCellText { get; set; }
        public string EmptyCaseFileCellText { get; set; }

        /// <summary>
        /// The caption properties read and write the header labels directly.
        /// </summary>
        public string CaptionDmsClassicAreaId
        {
            get { return _xmlLabelCaptionDmsClassicAreaId.Text; }
            set { _xmlLabelCaptionDmsClassicAreaId.Text = value; }
        }

        public string CaptionDmsClassic
        {
            get { return _xmlLabelCaptionDmsClassicAreas.Text; }
            set { _xmlLabelCaptionDmsClassicAreas.Text = value; }
        }

        public string CaptionDocumentsClientRelated
        {
            get { return _xmlLabelCaptionDocumentsClients.Text; }
            set { _xmlLabelCaptionDocumentsClients.Text = value; }
        }

        public string CaptionDocumentsCaseFileRelated
        {
            get { return _xmlLabelCaptionDocumentsCaseFile.Text; }
            set { _xmlLabelCaptionDocumentsCaseFile.Text = value; }
        }

        /// <summary>
        /// Gets or sets the AreaClassics. The key has to be the Guid, because the ordering is not necessarily by Id!
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<Guid, AreaClassic> AreasDmsClassic
        {
            // The getter supplies an empty dictionary, but CreateRow reads the backing field. A
            // dictionary must therefore be assigned here before AreaMappings is set.
            get { return _areasDmsClassic ?? (_areasDmsClassic = new Dictionary<Guid, AreaClassic>()); }
            set { _areasDmsClassic = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<Guid, BindingList<UiArea>> AreasDocumentsClientRelated
        {
            // CreateRow indexes this by the classic area's Guid. Every classic area that appears
            // in the mappings needs an entry, or the indexer throws KeyNotFoundException.
            get { return _areasDocumentsClientRelated ?? (_areasDocumentsClientRelated = new Dictionary<Guid, BindingList<UiArea>>()); }
            set { _areasDocumentsClientRelated = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<Guid, BindingList<UiArea>> AreasDocumentsCaseFileRelated
        {
            get { return _areasDocumentsCaseFileRelated ?? (_areasDocumentsCaseFileRelated = new Dictionary<Guid, BindingList<UiArea>>()); }
            set { _areasDocumentsCaseFileRelated = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<AreaMapping> AreaMappings
        {
            get { return _areaMappings ?? (_areaMappings = new List<AreaMapping>()); }
            // Only assignment refreshes the table. Later edits to the list or its choices appear
            // only after the property is assigned again, even with the same list.
            set
            {
                _areaMappings = value;
                UpdateAreasDmsClassicControls();
            }
        }

        /// <summary>
        /// This plain property has no change notification. The caption binding made in OnLoad
        /// therefore takes the value present at load time. ConfigureComboBox reads it on each
        /// update.
        /// </summary>
        public bool IsCaseFileColumnVisible { get; set; }

        /// <summary>
        /// This is raised after the user's pick has already been stored in the choice. Programmatic
        /// syncs in ConfigureComboBox do not raise it.
        /// </summary>
        public event EventHandler<AreaMappingSelectionChangedEventArgs> SelectedValueChanged;

        private void FireSelectedValueChanged(AreaMappingChoice areaMappingChoice)
        {
            SelectedValueChanged?.Invoke(this, new AreaMappingSelectionChangedEventArgs(areaMappingChoice));
        }
        
        /// <summary>
        /// This is keyed by table row index, starting at 1 because row 0 holds the captions.
        /// Entries are created once per index and reused by every later update.
        /// </summary>
        private readonly IDictionary<int, AreaMappingListControlRow> _rows = new Dictionary<int, AreaMappingListControlRow>();

        public AreaMappingListControl()
        {
            // This suspend is matched by ResumeLayout in OnLoad, so the control's own layout stays
            // held until it is first loaded.
            SuspendLayout();
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _xmlLabelCaptionDocumentsCaseFile.DataBindings.Add("Visible", this, nameof(IsCaseFileColumnVisible));
            // The error icon is kept steady instead of blinking.
            _errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the panel's Controls does not dispose the removed controls. The created
                // labels and combo boxes are therefore disposed explicitly in the next step.
                ResetAreaMappingTable();
                DisposeCreatedControls();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void DisposeCreatedControls()
        {
            foreach (AreaMappingListControlRow row in _rows.Values)
            {
                if (row == null)
                {
                    continue;
                }

                row.DmsClassicAreaIdLabel?.Dispose();
                row.DmsClassicLabel?.Dispose();
                row.DocumentsClientRelated?.Label?.Dispose();
                row.DocumentsCaseFileRelated?.Label?.Dispose();
                DisposeCreatedComboBox(row.DocumentsClientRelated);
                DisposeCreatedComboBox(row.DocumentsCaseFileRelated);
            }
        }

        private void DisposeCreatedComboBox(AreaMappingListControlCell cell)
        {
            if (cell?.ComboBox == null)
            {
                return;
            }
            // The handler is detached before disposal so that no selection event reaches this
            // control from a disposed box.
            cell.ComboBox.SelectedValueChanged -= OnSelectedValueChanged;
            cell.ComboBox.Dispose();
        }

        private void UpdateAreasDmsClassicControls()
        {
            // All row and control changes are batched so the panel lays out once at the end.
            _tableLayoutPanelAreaMapping.SuspendLayout();

            if (_areaMappings == null)
            {
                ResetAreaMappingTable();
                _tableLayoutPanelAreaMapping.ResumeLayout();
                return;
            }

            UpdateRows();
            _tableLayoutPanelAreaMapping.ResumeLayout();
        }

        private void UpdateRows()
        {
            int currentRow = 0;
            // The row count covers the caption row, one row per mapping, and one more row. For
            // example, 3 mappings give RowCount 5, with rows 1 to 3 filled.
            _tableLayoutPanelAreaMapping.RowCount = AreaMappings.Count + 2;
            foreach (AreaMapping areaMapping in AreaMappings)
            {
                currentRow++;
                // An existing row at this index is reused and reconfigured from the new mapping.
                if (!_rows.TryGetValue(currentRow, out AreaMappingListControlRow row))
                {
                    row = CreateRow(currentRow, areaMapping);
                }
                UpdateRow(row, areaMapping);
            }

            foreach (KeyValuePair<int, AreaMappingListControlRow> entry in _rows)
            {
                if (entry.Key > currentRow)
                {
                    RemoveRowControls(entry.Value);
                }
            }
        }

        private void RemoveRowControls(AreaMappingListControlRow row)
        {
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DmsClassicAreaIdLabel);
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DmsClassicLabel);
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DocumentsClientRelated.ComboBox);
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DocumentsClientRelated.Label);
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DocumentsCaseFileRelated.ComboBox);
            _tableLayoutPanelAreaMapping.Controls.Remove(row.DocumentsCaseFileRelated.Label);
        }

        private void UpdateRow(AreaMappingListControlRow row, AreaMapping areaMapping)
        {
            AreaClassic areaClassic = _areasDmsClassic[areaMapping.AreaDmsClassic];
            row.DmsClassicAreaIdLabel.Text = $"{areaClassic.Id}";
            row.DmsClassicLabel.Text = areaClassic.Name;
            row.DocumentsClientRelated.DataSource = AreasDocumentsClientRelated[areaClassic.Guid];
            row.DocumentsCaseFileRelated.DataSource = AreasDocumentsCaseFileRelated[areaClassic.Guid];
            _tableLayoutPanelAreaMapping.Controls.Add(row.DmsClassicAreaIdLabel, 0, row.DocumentsClientRelated.Row);
            _tableLayoutPanelAreaMapping.Controls.Add(row.DmsClassicLabel, 1, row.DocumentsClientRelated.Row);
            ConfigureComboBox(row.DocumentsClientRelated, areaMapping.DocumentsClientRelated);
            ConfigureComboBox(row.DocumentsCaseFileRelated, areaMapping.DocumentsCaseFileRelated);
        }
        
        /// <summary>
        /// The ID and name labels and the two combo boxes are placed in the table. Placeholder
        /// labels are put into the table later, by ConfigureComboBox, when a choice is hidden.
        /// </summary>
        private AreaMappingListControlRow CreateRow(int currentRow, AreaMapping areaMapping)
        {
            // One auto-size style is added per created row, after the two styles that cover the
            // caption rows.
            _tableLayoutPanelAreaMapping.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            AreaClassic areaClassic = _areasDmsClassic[areaMapping.AreaDmsClassic];
            var areaMappingListControlRow = new AreaMappingListControlRow
            {
                DmsClassicAreaIdLabel = CreateXmlLabel($"{areaClassic.Id}", MarginDefault),
                DmsClassicLabel = CreateXmlLabel(areaClassic.Name, MarginBetweenColumns),
                DocumentsClientRelated = new AreaMappingListControlCell
                {
                    Row = currentRow,
                    Column = ColumnClientRelated,
                    ComboBox = CreateComboBox(),
                    Label = CreateXmlLabel(string.Empty, MarginBetweenColumns),
                    DataSource = AreasDocumentsClientRelated[areaClassic.Guid]
                },
                DocumentsCaseFileRelated = new AreaMappingListControlCell
                {
                    Row = currentRow,
                    Column = ColumnCaseFileRelated,
                    ComboBox = CreateComboBox(),
                    Label = CreateXmlLabel(string.Empty, MarginBetweenColumns),
                    DataSource = AreasDocumentsCaseFileRelated[areaClassic.Guid]
                }
            };
            
            // The row is cached before its controls are placed, so later updates at this index
            // find and reuse it.
            _rows[currentRow] = areaMappingListControlRow;

            _tableLayoutPanelAreaMapping.Controls.Add(areaMappingListControlRow.DmsClassicAreaIdLabel, 0, currentRow);
            _tableLayoutPanelAreaMapping.Controls.Add(areaMappingListControlRow.DmsClassicLabel, 1, currentRow);
            _tableLayoutPanelAreaMapping.Controls.Add(areaMappingListControlRow.DocumentsClientRelated.ComboBox, 2, currentRow);
            _tableLayoutPanelAreaMapping.Controls.Add(areaMappingListControlRow.DocumentsCaseFileRelated.ComboBox, 4, currentRow);

            return areaMappingListControlRow;
        }

        private void ResetAreaMappingTable()
        {
            // This resets the panel to its caption layout, with one row, two auto-size styles and
            // only the caption labels.
            _tableLayoutPanelAreaMapping.RowCount = 1;
            _tableLayoutPanelAreaMapping.RowStyles.Clear();
            _tableLayoutPanelAreaMapping.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            _tableLayoutPanelAreaMapping.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            _tableLayoutPanelAreaMapping.Controls.Clear();
            _tableLayoutPanelAreaMapping.Controls.Add(_xmlLabelCaptionDmsClassicAreas);
            _tableLayoutPanelAreaMapping.Controls.Add(_xmlLabelCaptionDocumentsClients);
            _tableLayoutPanelAreaMapping.Controls.Add(_xmlLabelCaptionDocumentsCaseFile);
        }

        /// <summary>
        /// Each label is left-anchored and single-line. The right margin sets the gap to the next
        /// column, for example MarginDefault after the ID and MarginBetweenColumns after a name.
        /// </summary>
        private static XmlLabel CreateXmlLabel(string text, int marginRight)
        {
            return new XmlLabel
                {
                    Anchor = AnchorStyles.Left, 
                    Text = text,
                    Margin = new Padding(MarginDefault, MarginDefault, marginRight, MarginDefault),
                    MultiLineEnabled = false
                };
        }

        private XGridComboBox CreateComboBox()
        {
            // A drop-down list allows only entries from the bound UiArea list. It shows Name and
            // yields Id as SelectedValue.
            var result = new XGridComboBox
            {
                AutoComplete = true,
                Dock = DockStyle.Fill,
                DropDownStyle = ComboBoxStyle.DropDownList,
                OwnerWorkItem = OwnerWorkItem,
                DisplayMember = nameof(UiArea.Name),
                ValueMember = nameof(UiArea.Id),
            };
            result.DropDownControl.AutoFitStyle = AutoFitStyle.OnDropDown;

            result.SelectedValueChanged += OnSelectedValueChanged;
            result.BeforeShowDropDown += OnBeforeShowDropDown;

            // Skinning needs SkinningManager, so OwnerWorkItem must be set before rows are
            // created.
            SkinningManager.ApplySkin(result);
            return result;
        }
        
        /// <summary>
        /// Before every opening, this bolds each first-level grid row whose bound UiArea is a
        /// standard area. Rows without a UiArea are left as they are.
        /// </summary>
        private static void OnBeforeShowDropDown(object sender, CancelEventArgs e)
        {
            if (!(sender is XGridComboBox comboBox))
            {
                return;
            }

            foreach (GridRow gridRow in comboBox.DropDownControl.GetRows(0))
            {
                if ((gridRow.ResolvedBindedObject as UiArea)?.IsStandardArea ?? false)
                {
                    gridRow.Bold = true;
                }
            }
        }

        /// <summary>
        /// The sender must be an XGridComboBox whose Tag holds the AreaMappingChoice set in
        /// ConfigureComboBox; otherwise this throws.
        /// </summary>
        private void OnSelectedValueChanged(object sender, EventArgs e)
        {
            if (!(sender is XGridComboBox comboBox))
            {
                throw new ArgumentNullException(nameof(comboBox));
            }

            if (!(comboBox.Tag is AreaMappingChoice areaMappingChoice))
            {
                throw new ArgumentNullException(nameof(comboBox));
            }
            
            // A null or non-int SelectedValue is stored as null, which means no area chosen.
            areaMappingChoice.AreaDms = comboBox.SelectedValue as int?;

            GridRow gridRow = comboBox.DropDownControl.GetActiveRow(0);
            // The third cell of the active grid row is read as the standard-area flag. A missing
            // row or cell gives false, while a non-bool value would fail the cast.
            areaMappingChoice.IsStandardAreaDms = (bool?)gridRow?.GridCells[2]?.Value ?? false;

            FireSelectedValueChanged(areaMappingChoice);
        }

        /// <summary>
        /// This syncs one cell from its choice. It sets visibility, swaps in the placeholder, binds
        /// the options, sets the enabled state, sets the selection and sets the error marker.
        /// </summary>
        private void ConfigureComboBox(AreaMappingListControlCell cell, AreaMappingChoice areaMappingChoice)
        {
            if (cell.ComboBox.Visible != areaMappingChoice.Visible || !areaMappingChoice.Visible)
            {
                cell.ComboBox.Visible = areaMappingChoice.Visible;
            }
            
            if (!(areaMappingChoice.Visible))
            {
                // A hidden client choice always gets the placeholder. A hidden case-file choice
                // gets one only while the case-file column is visible; otherwise the cell stays
                // empty.
                if (IsCaseFileColumnVisible || areaMappingChoice.Type == AreaMappingType.ClientRelated)
                {
                    _tableLayoutPanelAreaMapping.Controls.Remove(cell.ComboBox);
                    _tableLayoutPanelAreaMapping.Controls.Add(cell.Label, cell.Column, cell.Row);
                    cell.Label.Text = areaMappingChoice.Type == AreaMappingType.CaseFileRelated ? EmptyCaseFileCellText : EmptyClientCellText;
                }
            }
            
            // For a visible choice, the placeholder is swapped back out and the combo box is
            // returned to its fixed position.
            if (areaMappingChoice.Visible)
            {
                _tableLayoutPanelAreaMapping.Controls.Remove(cell.Label);
                _tableLayoutPanelAreaMapping.Controls.Add(cell.ComboBox, cell.Column, cell.Row);
            }
            
            if (!(areaMappingChoice.Visible))
            {
                return;
            }

            // The options are rebound only when the list instance differs. Rebinding rebuilds the
            // grid columns, so the Id and IsStandardArea columns are hidden again each time,
            // leaving only Name.
            if (cell.ComboBox.DataSource != cell.DataSource)
            {
                cell.ComboBox.DataSource = cell.DataSource;
                var idColumn = cell.ComboBox.DropDownControl.GetColumn(0, nameof(UiArea.Id));
                idColumn.Visible = false;
                var isStandardAreaColumn = cell.ComboBox.DropDownControl.GetColumn(0, nameof(UiArea.IsStandardArea));
                isStandardAreaColumn.Visible = false;
            }

            // The picker is enabled if the choice allows it or if the expert-mode feature flag is
            // active.
            bool isEnabled = areaMappingChoice.Enabled || FeatureToggle.Feature.IsActive("AreaMappingExpertMode");
            if (cell.ComboBox.Enabled != isEnabled)
            {
                cell.ComboBox.Enabled = isEnabled;
            }

            // The handler is detached while the selection is set from the model. Otherwise this
            // sync would write back into the choice and raise SelectedValueChanged.
            if ((int?)cell.ComboBox.SelectedValue != areaMappingChoice.AreaDms)
            {
                cell.ComboBox.SelectedValueChanged -= OnSelectedValueChanged;
                cell.ComboBox.SelectedValue = areaMappingChoice.AreaDms;
                cell.ComboBox.SelectedValueChanged += OnSelectedValueChanged;
            }

            // The Tag is refreshed on every update so that a later user pick writes into the
            // current choice.
            cell.ComboBox.Tag = areaMappingChoice;
            
            // int.Equals here resolves to object.Equals on the boxed int?, which is true exactly
            // when AreaDms has no value. For example, null shows the marker and 7 clears it. The
            // marker is updated only here, not on user picks.
            if (IsErrorProviderVisible && int.Equals(areaMappingChoice.AreaDms, null))
            {
                SetErrorProvider(cell.ComboBox);
            }
            else
            {
                ClearErrorProvider(cell.ComboBox);
            }
        }

        private void SetErrorProvider(Control control)
        {
            // The icon is set on the shared provider, so all markers use the current
            // ErrorProviderIcon. Each marker sits left of the combo box with a scaled 2-pixel gap.
            _errorProvider.Icon = this.ErrorProviderIcon;
            _errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
            _errorProvider.SetIconPadding(control, DpiDrawUtil.GetScaledValue(2));
            _errorProvider.SetError(control, ErrorProviderText);
        }

        private void ClearErrorProvider(Control control)
        {
            _errorProvider.SetError(control, string.Empty);
        }

        /// <summary>
        /// The designer layout has five columns: ID, classic name, client (50%), a 20-pixel spacer
        /// and case file (50%). Row 0 holds the captions.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _tableLayoutPanelAreaMapping = new System.Windows.Forms.TableLayoutPanel();
            _xmlLabelCaptionDmsClassicAreas = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _xmlLabelCaptionDocumentsClients = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _xmlLabelCaptionDocumentsCaseFile = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _xmlLabelCaptionDmsClassicAreaId = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            _tableLayoutPanelAreaMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelAreaMapping
            // 
            this._tableLayoutPanelAreaMapping.AutoSize = true;
            this._tableLayoutPanelAreaMapping.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelAreaMapping.ColumnCount = 5;
            this._tableLayoutPanelAreaMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelAreaMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelAreaMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelAreaMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelAreaMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelAreaMapping.Controls.Add(this._xmlLabelCaptionDmsClassicAreas, 1, 0);
            this._tableLayoutPanelAreaMapping.Controls.Add(this._xmlLabelCaptionDocumentsClients, 2, 0);
            this._tableLayoutPanelAreaMapping.Controls.Add(this._xmlLabelCaptionDocumentsCaseFile, 4, 0);
            this._tableLayoutPanelAreaMapping.Controls.Add(this._xmlLabelCaptionDmsClassicAreaId, 0, 0);
            this._tableLayoutPanelAreaMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelAreaMapping.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelAreaMapping.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelAreaMapping.Name = "_tableLayoutPanelAreaMapping";
            this._tableLayoutPanelAreaMapping.RowCount = 2;
            this._tableLayoutPanelAreaMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAreaMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAreaMapping.Size = new System.Drawing.Size(442, 372);
            this._tableLayoutPanelAreaMapping.TabIndex = 4;
            // 
            // _xmlLabelCaptionDmsClassicAreas
            // 
            this._xmlLabelCaptionDmsClassicAreas.AutoSize = true;
            this._xmlLabelCaptionDmsClassicAreas.Location = new System.Drawing.Point(23, 3);
            this._xmlLabelCaptionDmsClassicAreas.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this._xmlLabelCaptionDmsClassicAreas.MultiLineEnabled = false;
            this._xmlLabelCaptionDmsClassicAreas.Name = "_xmlLabelCaptionDmsClassicAreas";
            this._xmlLabelCaptionDmsClassicAreas.Size = new System.Drawing.Size(61, 16);
            this._xmlLabelCaptionDmsClassicAreas.TabIndex = 0;
            this._xmlLabelCaptionDmsClassicAreas.TabStop = false;
            this._xmlLabelCaptionDmsClassicAreas.Text = "DMS classic";
            this._xmlLabelCaptionDmsClassicAreas.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelCaptionDocumentsClients
            // 
            this._xmlLabelCaptionDocumentsClients.AutoSize = true;
            this._xmlLabelCaptionDocumentsClients.Location = new System.Drawing.Point(107, 3);
            this._xmlLabelCaptionDocumentsClients.MultiLineEnabled = true;
            this._xmlLabelCaptionDocumentsClients.Name = "_xmlLabelCaptionDocumentsClients";
            this._xmlLabelCaptionDocumentsClients.Size = new System.Drawing.Size(153, 16);
            this._xmlLabelCaptionDocumentsClients.TabIndex = 1;
            this._xmlLabelCaptionDocumentsClients.TabStop = false;
            this._xmlLabelCaptionDocumentsClients.Text = "Mandantenbezug";
            this._xmlLabelCaptionDocumentsClients.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelCaptionDocumentsCaseFile
            // 
            this._xmlLabelCaptionDocumentsCaseFile.AutoSize = true;
            this._xmlLabelCaptionDocumentsCaseFile.Location = new System.Drawing.Point(286, 3);
            this._xmlLabelCaptionDocumentsCaseFile.MultiLineEnabled = true;
            this._xmlLabelCaptionDocumentsCaseFile.Name = "_xmlLabelCaptionDocumentsCaseFile";
            this._xmlLabelCaptionDocumentsCaseFile.Size = new System.Drawing.Size(153, 16);
            this._xmlLabelCaptionDocumentsCaseFile.TabIndex = 2;
            this._xmlLabelCaptionDocumentsCaseFile.TabStop = false;
            this._xmlLabelCaptionDocumentsCaseFile.Text = "Aktenbezug";
            this._xmlLabelCaptionDocumentsCaseFile.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelCaptionDmsClassicAreaId
            // 
            this._xmlLabelCaptionDmsClassicAreaId.AutoSize = true;
            this._xmlLabelCaptionDmsClassicAreaId.Location = new System.Drawing.Point(3, 3);
            this._xmlLabelCaptionDmsClassicAreaId.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this._xmlLabelCaptionDmsClassicAreaId.MultiLineEnabled = false;
            this._xmlLabelCaptionDmsClassicAreaId.Name = "_xmlLabelCaptionDmsClassicAreaId";
            this._xmlLabelCaptionDmsClassicAreaId.Size = new System.Drawing.Size(12, 16);
            this._xmlLabelCaptionDmsClassicAreaId.TabIndex = 3;
            this._xmlLabelCaptionDmsClassicAreaId.TabStop = false;
            this._xmlLabelCaptionDmsClassicAreaId.Text = "ID";
            this._xmlLabelCaptionDmsClassicAreaId.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // AreaMappingListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelAreaMapping);
            this.DoubleBuffered = true;
            this.Name = "AreaMappingListControl";
            this.Size = new System.Drawing.Size(442, 372);
            this._tableLayoutPanelAreaMapping.ResumeLayout(false);
            this._tableLayoutPanelAreaMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    
    /// <summary>
    /// This holds one choice slot: its fixed table position, the combo box used while the choice is
    /// visible, the placeholder label used otherwise, and the picker's option list.
    /// </summary>
    public class AreaMappingListControlCell
    {
        /// <summary>
        /// Row is the table row index, starting at 1. Column is ColumnClientRelated or
        /// ColumnCaseFileRelated.
        /// </summary>
        public int Row { get; set; }
        public int Column { get; set; }
        public XGridComboBox ComboBox { get; set; }
        public XmlLabel Label { get; set; }
        public BindingList<UiArea> DataSource { get; set; }
    }

    /// <summary>
    /// This groups the controls of one table row. Rows are cached in _rows and reused across
    /// updates.
    /// </summary>
    internal class AreaMappingListControlRow
    {
        public XmlLabel DmsClassicAreaIdLabel { get; set; }
        public XmlLabel DmsClassicLabel { get; set; }
        public AreaMappingListControlCell DocumentsClientRelated  { get; set; }
        public AreaMappingListControlCell DocumentsCaseFileRelated { get; set; }
    }

    public class AreaMappingSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// This is the same AreaMappingChoice instance held in AreaMappings, already updated with
        /// the new area and standard flag.
        /// </summary>
        public AreaMappingChoice Choice { get; }

        public AreaMappingSelectionChangedEventArgs(AreaMappingChoice choice)
        {
            Choice = choice;
        }
    }
}
