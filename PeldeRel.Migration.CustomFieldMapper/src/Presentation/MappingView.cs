/*
 * Shows a modal window where the user pairs an item from one field list with an item from another,
 * optionally adds a title, puts the pair into a grid, deletes grid rows by key and saves. The view
 * keeps no mapping state: OnLoad binds each control's data source, selection, text and enabled
 * state to MappingViewController properties, and every user action goes to the controller's
 * ExecuteAction as a string key plus the current value. After each selection or title change it
 * reads IsTitleFieldError to show or clear an icon at the title box. Loading ends by sending
 * "SelectClassicField" with a null value.
 */
namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.Migration.CustomFieldMapper;
    using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This view provides a UI for the mapping of classic fields to dms fields.
    /// </summary>
    [SmartPart("PeldeRel.Migration.CustomFieldMapper.SmartParts.MappingSmartPart")]
    public class MappingView : UserControl
    {
        /// <summary>
        /// This is the horizontal padding applied to the title field error icon.
        /// </summary>
        private const int TitleFieldIconPadding = -85;

        /// <summary>
        /// This field holds the designer components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Window settings for the host: modal, centered on the parent, with a fixed title, added
        /// to infoProvider's Items in InitializeComponent.
        /// </summary>
        private WindowSmartPartInfo _windowSmartPartInfo;
        /// <summary>
        /// Outer single-column table of three rows: a fixed 49-pixel mapping row, the grid row
        /// taking all remaining height, and a fixed 32-pixel button row.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanel;
        private TableLayoutPanel _tableLayoutPanelInner;
        /// <summary>
        /// Holds the two lists and the title box in three equal percentage columns, and the add
        /// button in a fixed 127-pixel column.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanelMapping;
        /// <summary>
        /// Puts the remove hint label in the left column and the right-anchored save button in the
        /// second.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanelButtons;
        /// <summary>
        /// Both lists use the DropDownList style, so the user can only pick entries from the bound
        /// list and cannot type free text.
        /// </summary>
        private ExtendedComboBox _comboBoxClassicFields;
        private ExtendedComboBox _comboBoxDmsFields;
        private ExtendedTextBox _textBoxTitle;
        /// <summary>
        /// Its Enabled state is bound to IsAddMappingAllowed; a click builds a new FieldMapping
        /// from the current selections and title.
        /// </summary>
        private RoundedButton _roundedButtonAddMapping;
        /// <summary>
        /// Starts disabled in the designer until the binding to IsSaveMappingAllowed sets its
        /// state.
        /// </summary>
        private RoundedButton _roundedButtonSaveMapping;
        /// <summary>
        /// Created with the components container so it is disposed with it; set never to blink and
        /// scoped to this control.
        /// </summary>
        private ErrorProvider _errorProvider;
        private ExtendedGrid _extendedGrid;
        private ExtendedLabel _labelRemoveMappingHint;
        private SmartPartInfoProvider infoProvider;

        /// <summary>
        /// This field holds the controller instance.
        /// </summary>
        private MappingViewController _controller;

        /// <summary>
        /// This field holds the resource manager instance.
        /// </summary>
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Gets or sets the value of the <see cref="Controller"/> property.
        /// </summary>
        /// <value>The <see cref="Controller"/> property gets/sets the value of the field <see cref="_controller"/>.</value>
        [CreateNew]
        public MappingViewController Controller
        {
            // Must be assigned before the control loads, because OnLoad and every handler call the
            // controller without a null check.
            get => this._controller;
            set => this._controller = value;
        }

        /// <summary>
        /// Gets or sets the value of the <see cref="ResourceDataManager"/> property.
        /// </summary>
        /// <value>The <see cref="ResourceDataManager"/> property gets/sets the value of the field <see cref="_resourceDataManager"/>.</value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager
        {
            // Needed from OnLoad onward for captions, and again whenever the title error text is
            // shown.
            get => this._resourceDataManager;
            set => this._resourceDataManager = value;
        }

        /// <summary>
        /// Gets the selected classic field.
        /// </summary>
        /// <value>The selected classic field.</value>
        private ClassicField SelectedClassicField => this._comboBoxClassicFields?.SelectedItem as ClassicField;

        /// <summary>
        /// Gets the selected dms field.
        /// </summary>
        /// <value>The selected dms field.</value>
        private DmsField SelectedDmsField => this._comboBoxDmsFields?.SelectedItem as DmsField;

        /// <summary>
        /// Gets the title field.
        /// </summary>
        /// <value>The title field.</value>
        private string TitleField => this._textBoxTitle?.Text;

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingView"/> class.
        /// </summary>
        public MappingView() => this.InitializeComponent();

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            // Running the base first raises the Load event before any binding or handler here is
            // set up.
            base.OnLoad(e);

            // Called before any binding is added, so each binding's first read sees the state
            // Initalize prepares.
            this._controller.Initalize();

            // Inject resources.
            this._comboBoxClassicFields.Caption = this.ResourceDataManager.Get<string>(key: "DmsClassicFieldText");
            // Each lookup replaces the designer's literal caption or text with the resource string
            // for its key.
            this._comboBoxDmsFields.Caption = this.ResourceDataManager.Get<string>(key: "DmsFieldText");
            this._textBoxTitle.Caption = this.ResourceDataManager.Get<string>(key: "MappingTitleText");
            this._roundedButtonAddMapping.Text = this.ResourceDataManager.Get<string>(key: "AddMappingText");
            this._roundedButtonSaveMapping.Text = this.ResourceDataManager.Get<string>(key: "SaveMappingText");
            this._labelRemoveMappingHint.Text = this.ResourceDataManager.Get<string>(key: "RemoveMappingHintText");
            this._extendedGrid.NoDataPrompt = this.ResourceDataManager.Get<string>(key: "NoMappingHintText");

            // Setup combobox bindings and view settings.
            this._comboBoxClassicFields.DisplayMember = nameof(ClassicField.Name);
            // DisplayMember is already set, so the list shows each ClassicField's Name as soon as
            // the controller's list arrives; SelectedItem and Enabled are bound the same way, so
            // the controller drives which entry is shown and whether the list is usable.
            this._comboBoxClassicFields.DataBindings.Add(propertyName: nameof(this._comboBoxClassicFields.DataSource), dataSource: this._controller, dataMember: nameof(MappingViewController.AvailableClassicFields));
            this._comboBoxClassicFields.DataBindings.Add(propertyName: nameof(this._comboBoxClassicFields.SelectedItem), dataSource: this._controller, dataMember: nameof(MappingViewController.SelectedClassicField));
            this._comboBoxClassicFields.DataBindings.Add(propertyName: nameof(this._comboBoxClassicFields.Enabled), dataSource: this._controller, dataMember: nameof(MappingViewController.IsClassicFieldEnabled));

            // The DMS list mirrors the classic list: names shown, and items, selection and enabled
            // state taken from the controller.
            this._comboBoxDmsFields.DisplayMember = nameof(DmsField.Name);
            this._comboBoxDmsFields.DataBindings.Add(propertyName: nameof(this._comboBoxDmsFields.DataSource), dataSource: this._controller, dataMember: nameof(MappingViewController.AvailableDmsFields));
            this._comboBoxDmsFields.DataBindings.Add(propertyName: nameof(this._comboBoxDmsFields.SelectedItem), dataSource: this._controller, dataMember: nameof(MappingViewController.SelectedDmsField));
            this._comboBoxDmsFields.DataBindings.Add(propertyName: nameof(this._comboBoxDmsFields.Enabled), dataSource: this._controller, dataMember: nameof(MappingViewController.IsDmsFieldEnabled));

            // nameof on the instance member yields the plain name "TitleField", the same string as
            // nameof on the type.
            this._textBoxTitle.DataBindings.Add(propertyName: nameof(this._textBoxTitle.Text), dataSource: this._controller, dataMember: nameof(this._controller.TitleField));
            this._textBoxTitle.DataBindings.Add(propertyName: nameof(this._textBoxTitle.Enabled), dataSource: this._controller, dataMember: nameof(this._controller.IsTitleFieldEnabled));

            // The view never adds or removes rows itself; rows come from the controller's
            // FieldMappingsBindingList.
            this._extendedGrid.DataBindings.Add(propertyName: nameof(this._extendedGrid.DataSource), dataSource: this._controller, dataMember: nameof(MappingViewController.FieldMappingsBindingList));

            // Setup buttons binding.
            this._roundedButtonAddMapping.DataBindings.Add(propertyName: nameof(this._roundedButtonAddMapping.Enabled), dataSource: this._controller, dataMember: nameof(MappingViewController.IsAddMappingAllowed));
            // Both buttons' Enabled state follows the controller's flags, so the click handlers do
            // not check whether an action is allowed.
            this._roundedButtonSaveMapping.DataBindings.Add(propertyName: nameof(this._roundedButtonSaveMapping.Enabled), dataSource: this._controller, dataMember: nameof(MappingViewController.IsSaveMappingAllowed));

            // Add button event handler.
            this._roundedButtonAddMapping.Click += this.OnAddMappingButtonClicked;
            // Handlers are attached only after all bindings are in place, so selection and text
            // changes made while the bindings fill the controls do not reach the controller as
            // actions.
            this._roundedButtonSaveMapping.Click += this.OnSaveMappingButtonClicked;

            // Add comboboxes event handler.
            this._comboBoxClassicFields.SelectedItemChanged += this.OnComboBoxClassicFieldsSelectedItemChanged;
            // Each handler passes the current item, or null when nothing is selected or the item
            // is not of the expected type.
            this._comboBoxDmsFields.SelectedItemChanged += this.OnComboBoxDmsFieldsSelectedItemChanged;

            // Add textbox event handler.
            this._textBoxTitle.TextChanged += this.OnTitleTextBoxTextChanged;

            // Grid.
            this._extendedGrid.KeyDown += this.OnExtendedGridKeyDown;

            // Start.
            this._controller.ExecuteAction("SelectClassicField", null);
        }

        /// <summary>
        /// This method is called when the user presses a key while the <see cref="_extendedGrid"/> has focus.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnExtendedGridKeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete with a selection is taken; any other key, or Delete with nothing
            // selected, falls through to the grid's normal handling.
            if (e.KeyData == Keys.Delete && this._extendedGrid.HasSelectedData)
            {
                // Marking the key handled keeps the grid from also acting on Delete.
                e.Handled = true;

                // The parameter is the object bound to the active row, or null when there is no
                // active row; the controller decides what to remove.
                this._controller.ExecuteAction("RemoveMapping", this._extendedGrid.ActiveRow?.BindedObject);
            }
        }

        /// <summary>
        /// This method is called when the user clicks on the <see cref="_roundedButtonAddMapping"/>.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAddMappingButtonClicked(object sender, EventArgs e) => this._controller.ExecuteAction("AddMapping", new FieldMapping(this.SelectedClassicField, this.SelectedDmsField, this.TitleField));

        /// <summary>
        /// This method is called when the user clicks on the <see cref="_roundedButtonSaveMapping"/>.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSaveMappingButtonClicked(object sender, EventArgs e) => this._controller.ExecuteAction("SaveMappings", null);

        /// <summary>
        /// This method is called when the user selects a new item for the <see cref="_comboBoxClassicFields"/>.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnComboBoxClassicFieldsSelectedItemChanged(object sender, EventArgs e)
        {
            // The controller's state is changed first so that the error check that follows reads
            // the updated IsTitleFieldError.
            this._controller.ExecuteAction("SelectClassicField", this.SelectedClassicField);
            this.UpdateTitleFieldErrorProvider();
        }

        /// <summary>
        /// This method is called when the user selects a new item for the <see cref="_comboBoxDmsFields"/>
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnComboBoxDmsFieldsSelectedItemChanged(object sender, EventArgs e)
        {
            // Same order as the classic list: update the controller, then refresh the icon.
            this._controller.ExecuteAction("SelectedDmsField", this.SelectedDmsField);
            this.UpdateTitleFieldErrorProvider();
        }

        /// <summary>
        /// This method is called when the user changes the text within the <see cref="_textBoxTitle"/>.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTitleTextBoxTextChanged(object sender, EventArgs e)
        {
            // The text goes to the controller as a string, while the Text binding ties the same
            // box to the controller's TitleField.
            this._controller.ExecuteAction("SetTitleField", this.TitleField);
            this.UpdateTitleFieldErrorProvider();
        }

        /// <summary>
        /// This method updates the title field error provider.
        /// </summary>
        private void UpdateTitleFieldErrorProvider()
        {
            // Update title field error provider.
            if (this._controller.IsTitleFieldError)
            {
                // With TopLeft alignment the icon sits left of the box's top edge; the negative
                // TitleFieldIconPadding, passed through DpiDrawUtil.GetScaledValue, moves it
                // rightward onto the box's area.
                this._errorProvider.SetIconAlignment(this._textBoxTitle, ErrorIconAlignment.TopLeft);
                this._errorProvider.SetIconPadding(this._textBoxTitle, DpiDrawUtil.GetScaledValue(value: TitleFieldIconPadding));
                // The message is looked up each time the error is set, under the
                // "TitleFieldErrorProviderText" key.
                this._errorProvider.SetError(control: this._textBoxTitle, value: this.ResourceDataManager.Get<string>(key: "TitleFieldErrorProviderText"));
            }
            else
            {
                // An empty error string removes the icon and its tooltip; alignment and padding
                // set earlier stay in place for the next error.
                this._errorProvider.SetError(control: this._textBoxTitle, value: string.Empty);
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider, so this disposes it; nothing here is disposed
            // when disposing is false.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base disposal runs in every case, including when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method creates and lays out the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this._windowSmartPartInfo = new WindowSmartPartInfo();
            this.infoProvider = new SmartPartInfoProvider();
            this._tableLayoutPanel = new TableLayoutPanel();
            this._tableLayoutPanelMapping = new TableLayoutPanel();
            this._comboBoxClassicFields = new ExtendedComboBox();
            this._comboBoxDmsFields = new ExtendedComboBox();
            this._textBoxTitle = new ExtendedTextBox();
            this._roundedButtonAddMapping = new RoundedButton();
            this._tableLayoutPanelInner = new TableLayoutPanel();
            this._extendedGrid = new ExtendedGrid();
            this._tableLayoutPanelButtons = new TableLayoutPanel();
            this._roundedButtonSaveMapping = new RoundedButton();
            this._labelRemoveMappingHint = new ExtendedLabel();
            this._errorProvider = new ErrorProvider(this.components);
            this._tableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelMapping.SuspendLayout();
            this._tableLayoutPanelInner.SuspendLayout();
            this._tableLayoutPanelButtons.SuspendLayout();
            ((ISupportInitialize)this._errorProvider).BeginInit();
            this.SuspendLayout();

            // Smart part info.
            this._windowSmartPartInfo.AcceptButton = null;
            this._windowSmartPartInfo.CancelButton = null;
            this._windowSmartPartInfo.Description = "";
            this._windowSmartPartInfo.Modal = true;
            this._windowSmartPartInfo.StartPosition = FormStartPosition.CenterParent;
            this._windowSmartPartInfo.Title = "CustomFieldMapper";
            this.infoProvider.Items.Add(this._windowSmartPartInfo);

            // Outer layout.
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelMapping, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelInner, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelButtons, 0, 2);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new Point(5, 5);
            this._tableLayoutPanel.Margin = new Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this._tableLayoutPanel.Size = new Size(3007, 980);
            this._tableLayoutPanel.TabIndex = 1;

            // Mapping layout.
            this._tableLayoutPanelMapping.AutoSize = true;
            this._tableLayoutPanelMapping.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelMapping.ColumnCount = 4;
            this._tableLayoutPanelMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33332F));
            this._tableLayoutPanelMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this._tableLayoutPanelMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this._tableLayoutPanelMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 127F));
            this._tableLayoutPanelMapping.Controls.Add(this._comboBoxClassicFields, 0, 0);
            this._tableLayoutPanelMapping.Controls.Add(this._comboBoxDmsFields, 1, 0);
            this._tableLayoutPanelMapping.Controls.Add(this._textBoxTitle, 2, 0);
            this._tableLayoutPanelMapping.Controls.Add(this._roundedButtonAddMapping, 3, 0);
            this._tableLayoutPanelMapping.Dock = DockStyle.Fill;
            this._tableLayoutPanelMapping.Location = new Point(0, 0);
            this._tableLayoutPanelMapping.Margin = new Padding(0);
            this._tableLayoutPanelMapping.Name = "_tableLayoutPanelMapping";
            this._tableLayoutPanelMapping.RowCount = 1;
            this._tableLayoutPanelMapping.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            this._tableLayoutPanelMapping.Size = new Size(3007, 49);
            this._tableLayoutPanelMapping.TabIndex = 0;

            // Classic fields combobox.
            this._comboBoxClassicFields.AutoSetCaption = false;
            this._comboBoxClassicFields.Caption = "DMS Classic Felder";
            this._comboBoxClassicFields.CaptionPaddingY = 4;
            this._comboBoxClassicFields.CaptionWidth = 60;
            this._comboBoxClassicFields.Dock = DockStyle.Top;
            this._comboBoxClassicFields.DropDownStyle = ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this._comboBoxClassicFields.Location = new Point(3, 3);
            this._comboBoxClassicFields.Name = "_comboBoxClassicFields";
            this._comboBoxClassicFields.Size = new Size(953, 40);
            this._comboBoxClassicFields.TabIndex = 0;

            // Dms fields combobox.
            this._comboBoxDmsFields.AutoSetCaption = false;
            this._comboBoxDmsFields.Caption = "DMS neu Felder";
            this._comboBoxDmsFields.CaptionPaddingY = 4;
            this._comboBoxDmsFields.CaptionWidth = 60;
            this._comboBoxDmsFields.Dock = DockStyle.Top;
            this._comboBoxDmsFields.DropDownStyle = ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this._comboBoxDmsFields.Location = new Point(962, 3);
            this._comboBoxDmsFields.Name = "_comboBoxDmsFields";
            this._comboBoxDmsFields.Size = new Size(954, 40);
            this._comboBoxDmsFields.TabIndex = 1;

            // Title textbox.
            this._textBoxTitle.AutoSetCaption = false;
            this._textBoxTitle.Caption = "Beschreibung/Titel";
            this._textBoxTitle.CaptionPaddingY = 4;
            this._textBoxTitle.CaptionWidth = 60;
            this._textBoxTitle.Dock = DockStyle.Top;
            this._textBoxTitle.Location = new Point(1921, 3);
            this._textBoxTitle.Margin = new Padding(2, 3, 2, 2);
            this._textBoxTitle.Name = "_textBoxTitle";
            this._textBoxTitle.Size = new Size(956, 39);
            this._textBoxTitle.TabIndex = 2;

            // Add mapping button.
            this._roundedButtonAddMapping.AutoSize = true;
            this._roundedButtonAddMapping.Dock = DockStyle.Fill;
            this._roundedButtonAddMapping.Location = new Point(2882, 19);
            this._roundedButtonAddMapping.Margin = new Padding(3, 19, 3, 6);
            this._roundedButtonAddMapping.MinimumSize = new Size(80, 25);
            this._roundedButtonAddMapping.Name = "_roundedButtonAddMapping";
            this._roundedButtonAddMapping.Size = new Size(122, 25);
            this._roundedButtonAddMapping.TabIndex = 3;
            this._roundedButtonAddMapping.Text = "Mappen";

            // Inner layout.
            this._tableLayoutPanelInner.AutoSize = true;
            this._tableLayoutPanelInner.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelInner.ColumnCount = 1;
            this._tableLayoutPanelInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelInner.Controls.Add(this._extendedGrid, 3, 1);
            this._tableLayoutPanelInner.Dock = DockStyle.Fill;
            this._tableLayoutPanelInner.Location = new Point(0, 49);
            this._tableLayoutPanelInner.Margin = new Padding(0);
            this._tableLayoutPanelInner.Name = "_tableLayoutPanelInner";
            this._tableLayoutPanelInner.RowCount = 1;
            this._tableLayoutPanelInner.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            this._tableLayoutPanelInner.Size = new Size(3007, 899);
            this._tableLayoutPanelInner.TabIndex = 1;

            // Grid.
            this._extendedGrid.ActiveCell = null;
            this._extendedGrid.ActiveRow = null;
            this._extendedGrid.AddNewRowArea = AddNewRowArea.None;
            this._extendedGrid.AllowColMoving = false;
            this._extendedGrid.AllowGroupBy = false;
            this._extendedGrid.AlphaNumericComparisonMode = AlphaNumericComparisonMode.Default;
            this._extendedGrid.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this._extendedGrid.BodyContextMenuKey = null;
            this._extendedGrid.CalcFrequency = CalcFrequency.Asynchronous;
            this._extendedGrid.ClipboardCaption = "FieldMappings";
            this._extendedGrid.CommandBarHost = null;
            this._extendedGrid.DataSourceChangedOption = DataSourceChangedOptions.KeepSettings;
            this._extendedGrid.DefaultSettings = null;
            this._extendedGrid.DefaultSettingsContextKey = null;
            this._extendedGrid.DeferredCalculationsEnabled = false;
            this._extendedGrid.Dock = DockStyle.Fill;
            this._extendedGrid.GotoSearchStrategy = null;
            this._extendedGrid.GridSettingsChanged = true;
            this._extendedGrid.GroupByRowContextMenuKey = null;
            this._extendedGrid.HeaderContextMenuKey = null;
            this._extendedGrid.ImeMode = ImeMode.NoControl;
            this._extendedGrid.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this._extendedGrid.Key = null;
            this._extendedGrid.Location = new Point(2, 2);
            this._extendedGrid.Margin = new Padding(2);
            this._extendedGrid.Name = "_extendedGrid";
            this._extendedGrid.NoDataPrompt = "Keine Daten vorhanden...";
            this._extendedGrid.OwnerWorkItem = null;
            this._extendedGrid.PrintTorderelIcon = false;
            this._extendedGrid.PrintFooter = false;
            this._extendedGrid.PrintHeader = false;
            this._extendedGrid.PrintOrientationLandscape = false;
            this._extendedGrid.ReadOnly = false;
            this._extendedGrid.ResetColumnCaption = true;
            this._extendedGrid.SelectedValue = null;
            this._extendedGrid.SimpleSearchProvider = null;
            this._extendedGrid.Size = new Size(3003, 895);
            this._extendedGrid.TabIndex = 0;
            this._extendedGrid.UniversalLayoutGridSettings = null;
            this._extendedGrid.UniversalLayoutGridSettingsContext = null;
            this._extendedGrid.UseCalcManager = false;
            this._extendedGrid.UseDefaultColors = true;
            this._extendedGrid.ValueMember = null;

            // Buttons layout.
            this._tableLayoutPanelButtons.AutoSize = true;
            this._tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelButtons.ColumnCount = 2;
            this._tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonSaveMapping, 1, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._labelRemoveMappingHint, 0, 0);
            this._tableLayoutPanelButtons.Dock = DockStyle.Fill;
            this._tableLayoutPanelButtons.Location = new Point(0, 948);
            this._tableLayoutPanelButtons.Margin = new Padding(0);
            this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            this._tableLayoutPanelButtons.RowCount = 1;
            this._tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this._tableLayoutPanelButtons.Size = new Size(3007, 32);
            this._tableLayoutPanelButtons.TabIndex = 2;

            // Save mapping button.
            this._roundedButtonSaveMapping.Anchor = AnchorStyles.Right;
            this._roundedButtonSaveMapping.AutoSize = true;
            this._roundedButtonSaveMapping.Enabled = false;
            this._roundedButtonSaveMapping.Location = new Point(2889, 3);
            this._roundedButtonSaveMapping.MinimumSize = new Size(115, 25);
            this._roundedButtonSaveMapping.Name = "_roundedButtonSaveMapping";
            this._roundedButtonSaveMapping.Size = new Size(115, 25);
            this._roundedButtonSaveMapping.TabIndex = 0;
            this._roundedButtonSaveMapping.Text = "Mapping erstellen";

            // Remove mapping hint label.
            this._labelRemoveMappingHint.Anchor = AnchorStyles.Left;
            this._labelRemoveMappingHint.AutoSize = true;
            this._labelRemoveMappingHint.ForeColor = Color.FromArgb(15, 15, 15);
            this._labelRemoveMappingHint.Location = new Point(3, 9);
            this._labelRemoveMappingHint.Name = "_labelRemoveMappingHint";
            this._labelRemoveMappingHint.Size = new Size(107, 13);
            this._labelRemoveMappingHint.TabIndex = 0;
            this._labelRemoveMappingHint.Text = "RemoveMappingHint";

            // Error provider.
            this._errorProvider.ContainerControl = this;
            this._errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // View.
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "MappingView";
            this.Padding = new Padding(5);
            this.Size = new Size(3017, 990);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._tableLayoutPanelMapping.ResumeLayout(false);
            this._tableLayoutPanelMapping.PerformLayout();
            this._tableLayoutPanelInner.ResumeLayout(false);
            this._tableLayoutPanelButtons.ResumeLayout(false);
            this._tableLayoutPanelButtons.PerformLayout();
            ((ISupportInitialize)this._errorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
