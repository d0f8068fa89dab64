/*
 * Shows the migration figures, hints and warnings from the controller's view model, and lets the
 * user confirm the terms and choose between a continuous run and a run with breaks. The object
 * builder sets Controller only after construction, so the constructor just builds and styles the
 * controls. OnLoad then binds them, seeds the three private flags from the view model and attaches
 * the change handlers. Each user change goes from a control event into a public property, which
 * stores the value in its flag, writes it back to the control and reports it to the controller.
 * Dispose detaches the named handlers that OnLoad and AddLexInformHandling attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Presentation.ConfigureMigration
{
    [SmartPart(ConfigureMigrationView.SMARTPART_NAME)]
    public class ConfigureMigrationView : UserControl
    {
        #region Constants

        public const string SMARTPART_NAME = "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView";

        #endregion

        #region Fields

        #region Non UIProperties

        /// <summary>
        /// These flags hold the last value seen for the checkbox and the two radio buttons. The
        /// property setters compare against them, so a repeated value is ignored and the echo from
        /// writing to the control stops there.
        /// </summary>
        private bool _checkBoxChecked;
        private bool _radioButtonMigrationWithoutBreaksChecked;
        private bool _radioButtonMigrationWithBreaksChecked;

        #endregion

        #region UI Controls

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanelOuter;
        private XmlLabel _labelDocumentsCountCaption;
        private XmlLabel _labelMigrationDurationCaption;
        private XmlLabel _labelDocumentsCount;
        private XmlLabel _labelMigrationDuration;
        private CheckBoxControl _checkBoxConfirmation;
        private XmlLabel _xmlLabelMigrationTimesCaption;
        private TableLayoutPanel _tableLayoutPanelMigrationNonStop;
        private RadioButton _radioButtonMigrationWithoutBreaks;
        private TableLayoutPanel _tableLayoutPanelDeactivateNightlyBackup;
        private TableLayoutPanel _tableLayoutPanelMigrationWithInterruptions;
        private RadioButton _radioButtonMigrationWithBreaks;
        private XmlLabel _xmlLabelMigrationWithInterruptions;
        private PictureBox _pictureBoxWarningNightlyBackup;
        private XmlLabel _xmlLabelDeactivateNightlyBackup;
        private XmlLabel _xmlLabelNoConfigurationDuringMigration;
        private XmlLabel _labelMigrationProcedure;
        private XmlLabel _xmlLabelDuringMigrationHint;
        private TableLayoutPanel _tableLayoutPanelWarningInactivity;
        private XmlLabel _xmlLabelWarningInactivity;
        private PictureBox _pictureBoxWarningInactivity;
        private TableLayoutPanel _tableLayoutPanelInfoCoreServer;
        private PictureBox _pictureBoxInfoCoreServer;
        private XmlLabel _xmlLabelInfoCoreServer;
        private TableLayoutPanel _tableLayoutPanelWindowsServices;
        private PictureBox _pictureBoxInfoWindowsService;
        private XmlLabel _xmlLabelInfoWindowsService;

        #endregion

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Only layout and styling happen here. Bindings wait for OnLoad because a
        /// property-injected Controller cannot be set before the constructor returns.
        /// </summary>
        public ConfigureMigrationView()
        {
            InitializeComponent();
            SetPaddings();
            SetFontSizes();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal. Controller.OnLinkClicked is removed
            // from the same label that AddLexInformHandling added it to.
            if (disposing)
            {
                _checkBoxConfirmation.CheckedChanged -= OnCheckBoxCheckedChanged;
                _radioButtonMigrationWithoutBreaks.CheckedChanged -= OnRadioButtonMigrationWithoutBreaksCheckedChanged;
                _radioButtonMigrationWithBreaks.CheckedChanged -= OnRadioButtonMigrationWithBreaksCheckedChanged;
                if (Controller != null)
                {
                    _xmlLabelNoConfigurationDuringMigration.LinkClicked -= Controller.OnLinkClicked;
                }

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        [CreateNew]
        public ConfigureMigrationController Controller { get; set; }

        /// <summary>
        /// An unchanged value returns at once. Otherwise the flag and the checkbox are updated and
        /// the new state is saved under Key. A true value and a false value are both saved, unlike
        /// the radio properties.
        /// </summary>
        public bool CheckBoxChecked
        {
            get => _checkBoxChecked;
            set
            {
                if (_checkBoxChecked == value)
                {
                    return;
                }

                UpdateCheckBoxCheckedState(value);
                Controller.SaveConfirmationState(new ConfirmationState { Key = Key, IsChecked = _checkBoxChecked });
            }
        }

        /// <summary>
        /// Only a true value is saved: selecting the continuous run saves false for breaks. Being
        /// unchecked because the other option was chosen updates the flag and the control but saves
        /// nothing, because the other setter already saved the choice.
        /// </summary>
        public bool RadioButtonMigrationWithoutBreaksChecked
        {
            get => _radioButtonMigrationWithoutBreaksChecked;
            set
            {
                if (_radioButtonMigrationWithoutBreaksChecked == value)
                {
                    return;
                }

                _radioButtonMigrationWithoutBreaksChecked = value;
                _radioButtonMigrationWithoutBreaks.Checked = _radioButtonMigrationWithoutBreaksChecked;

                if (value)
                {
                    Controller.SaveTimeConfigurationSettings(false);
                }
            }
        }

        /// <summary>
        /// Same pattern as the property above. A true value saves true for breaks, and a false
        /// value is only mirrored into the flag and the control.
        /// </summary>
        public bool RadioButtonMigrationWithBreaksChecked
        {
            get => _radioButtonMigrationWithBreaksChecked;
            set
            {
                if (_radioButtonMigrationWithBreaksChecked == value)
                {
                    return;
                }

                _radioButtonMigrationWithBreaksChecked = value;
                _radioButtonMigrationWithBreaks.Checked = _radioButtonMigrationWithBreaksChecked;

                if (value)
                {
                    Controller.SaveTimeConfigurationSettings(true);
                }
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Every confirmation save from this view uses this one fixed key.
        /// </summary>
        private string Key { get; } = "WorkDuringMigrationIsForbidden";

        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            // The order matters. Bindings and seeded flags come first. The handlers are attached
            // afterwards, so nothing raised during binding reaches them. UpdateRadioButtons runs
            // last because it relies on both the seeded flags and the attached handlers.
            base.OnLoad(e);
            SetBindings();
            _checkBoxConfirmation.CheckedChanged += OnCheckBoxCheckedChanged;
            _radioButtonMigrationWithoutBreaks.CheckedChanged += OnRadioButtonMigrationWithoutBreaksCheckedChanged;
            _radioButtonMigrationWithBreaks.CheckedChanged += OnRadioButtonMigrationWithBreaksCheckedChanged;
            UpdateRadioButtons();
            AddLexInformHandling(_xmlLabelNoConfigurationDuringMigration);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Must run after InitializeComponent, which creates the outer panel that receives the
        /// GuiHelper padding.
        /// </summary>
        private void SetPaddings()
        {
            _tableLayoutPanelOuter.Padding = new Padding(
                GuiHelper.PaddingLeft,
                GuiHelper.PaddingTopBig,
                GuiHelper.PaddingRight,
                GuiHelper.PaddingBottom);
        }

        /// <summary>
        /// The font size is applied starting at the outer panel, which contains every other control
        /// of the view.
        /// </summary>
        private void SetFontSizes()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        /// <summary>
        /// Each control property is bound to a view-model property named by a string, so the
        /// compiler does not catch a renamed view-model property. WarningImage feeds both warning
        /// icons and InformationIconImage feeds both info icons. RadioButtonsEnabled switches each
        /// option's whole panel, hint rows included.
        /// </summary>
        private void SetBindings()
        {
            _labelDocumentsCountCaption.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "DocumentsCountCaptionText");

            _labelDocumentsCount.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "DocumentsCountText");

            _labelMigrationProcedure.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "MigrationProcedureText");

            _labelMigrationDurationCaption.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "DocumentsDurationCaptionText");

            _labelMigrationDuration.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "DocumentMigrationDurationText");

            _checkBoxConfirmation.DataBindings.Add(
                "Checked",
                Controller.ConfigureMigrationViewModel,
                "CheckBoxChecked");

            // Seeds the flag from the model. Example: if the model holds true but the flag stays
            // false, the user's first uncheck compares false with false, the setter returns, and
            // nothing is saved.
            _checkBoxChecked = Controller.ConfigureMigrationViewModel.CheckBoxChecked;

            _checkBoxConfirmation.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "ConfirmationText");

            _checkBoxConfirmation.DataBindings.Add(
                "Enabled",
                Controller.ConfigureMigrationViewModel,
                "IsConfirmationEnabled");

            _xmlLabelDuringMigrationHint.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "WorkDuringMigrationText");

            _xmlLabelNoConfigurationDuringMigration.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "NoConfigurationDuringMigrationText");

            _xmlLabelInfoCoreServer.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "InfoCoreServerText");

            _xmlLabelMigrationTimesCaption.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "MigrationTimesCaptionText");

            _tableLayoutPanelMigrationNonStop.DataBindings.Add(
                "Enabled",
                Controller.ConfigureMigrationViewModel,
                "RadioButtonsEnabled");

            _radioButtonMigrationWithoutBreaks.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "MigrationWithoutBreaksRadioButtonText");

            _radioButtonMigrationWithoutBreaks.DataBindings.Add(
                "Checked",
                Controller.ConfigureMigrationViewModel,
                "RadioButtonMigrationWithoutBreaksChecked");

            // The radio flags are seeded the same way, so UpdateRadioButtons sees the stored
            // choice instead of the field defaults.
            _radioButtonMigrationWithoutBreaksChecked =
                Controller.ConfigureMigrationViewModel.RadioButtonMigrationWithoutBreaksChecked;

            _pictureBoxWarningNightlyBackup.DataBindings.Add(
                "Image",
                Controller.ConfigureMigrationViewModel,
                "WarningImage");

            _xmlLabelDeactivateNightlyBackup.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "WarningNightlyBackupText");

            _pictureBoxWarningInactivity.DataBindings.Add(
                "Image",
                Controller.ConfigureMigrationViewModel,
                "WarningImage");

            _xmlLabelWarningInactivity.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "WarningInactivityText");

            _tableLayoutPanelMigrationWithInterruptions.DataBindings.Add(
                "Enabled",
                Controller.ConfigureMigrationViewModel,
                "RadioButtonsEnabled");

            _radioButtonMigrationWithBreaks.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "MigrationWithBreaksRadioButtonText");

            _radioButtonMigrationWithBreaks.DataBindings.Add(
                "Checked",
                Controller.ConfigureMigrationViewModel,
                "RadioButtonMigrationWithBreaksChecked");

            // Example: if breaks were stored, this flag is true and UpdateRadioButtons leaves the
            // selection alone. If it were left false, UpdateRadioButtons would select the
            // continuous run and save false.
            _radioButtonMigrationWithBreaksChecked =
                Controller.ConfigureMigrationViewModel.RadioButtonMigrationWithBreaksChecked;

            _xmlLabelMigrationWithInterruptions.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "DefineMigrationTimesText");

            _pictureBoxInfoWindowsService.DataBindings.Add(
                "Image",
                Controller.ConfigureMigrationViewModel,
                "InformationIconImage");

            _pictureBoxInfoCoreServer.DataBindings.Add(
                "Image",
                Controller.ConfigureMigrationViewModel,
                "InformationIconImage");

            _xmlLabelInfoWindowsService.DataBindings.Add(
                "Text",
                Controller.ConfigureMigrationViewModel,
                "WindowsServicesText");
        }

        /// <summary>
        /// The flag is written before the control so that a CheckedChanged raised by the control
        /// write re-enters the setter with an equal value and returns without a second save.
        /// </summary>
        private void UpdateCheckBoxCheckedState(bool isChecked)
        {
            _checkBoxChecked = isChecked;
            _checkBoxConfirmation.Checked = _checkBoxChecked;
        }

        /// <summary>
        /// User clicks go through the property, so they get the same guard and the same save as
        /// changes made in code.
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBoxChecked = _checkBoxConfirmation.Checked;
        }

        private void OnRadioButtonMigrationWithoutBreaksCheckedChanged(object sender, EventArgs e)
        {
            RadioButtonMigrationWithoutBreaksChecked = _radioButtonMigrationWithoutBreaks.Checked;
        }

        private void OnRadioButtonMigrationWithBreaksCheckedChanged(object sender, EventArgs e)
        {
            RadioButtonMigrationWithBreaksChecked = _radioButtonMigrationWithBreaks.Checked;
        }

        /// <summary>
        /// When no run with breaks is stored, the continuous run becomes the default. This goes
        /// through the setter, so it saves false unless the continuous flag is already true. The
        /// two buttons sit in different panels, and WinForms only unchecks sibling radio buttons
        /// within one container, so the handlers below keep the two exclusive by hand.
        /// </summary>
        private void UpdateRadioButtons()
        {
            if (!RadioButtonMigrationWithBreaksChecked)
            {
                RadioButtonMigrationWithoutBreaksChecked = true;
            }

            var radioButtons = new List<RadioButton>
            {
                _radioButtonMigrationWithoutBreaks,
                _radioButtonMigrationWithBreaks
            };

            // Each of these handlers runs after the named handler attached in OnLoad. Trace for a
            // click on breaks: its named handler saves true. This handler then unchecks the
            // continuous button, whose named handler clears its flag without saving. The
            // continuous button's copy of this handler sees Checked false and does nothing.
            radioButtons.ForEach(
                radioButton => radioButton.CheckedChanged +=
                    (s, e) =>
                    {
                        if (radioButton.Checked)
                        {
                            radioButtons.ForEach(rb => rb.Checked = rb == radioButton);
                        }
                    });
        }

        /// <summary>
        /// Link clicks in the label go to the controller, and the label gets GuiHelper's image set.
        /// Dispose removes the same handler from the same label.
        /// </summary>
        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += Controller.OnLinkClicked;
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Layout helper that makes an auto-sized, fill-docked, multi-line label with top-left text
        /// that tab navigation skips.
        /// </summary>
        private static void SetupXmlLabel(
            XmlLabel label,
            string name,
            Point location,
            Padding margin,
            Size size,
            int tabIndex,
            string text)
        {
            label.AutoSize = true;
            label.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            label.Dock = DockStyle.Fill;
            label.Location = location;
            label.Margin = margin;
            label.MultiLineEnabled = true;
            label.Name = name;
            label.Size = size;
            label.TabIndex = tabIndex;
            label.TabStop = false;
            label.Text = text;
            label.TextAlignment = ContentAlignment.TopLeft;
        }

        /// <summary>
        /// Icons are fixed at 16 by 16 pixels, which fits the 20-pixel icon column built by
        /// SetupIconRowPanel.
        /// </summary>
        private static void SetupIconPictureBox(PictureBox pictureBox, string name, int tabIndex)
        {
            pictureBox.Location = new Point(0, 0);
            pictureBox.Margin = new Padding(0);
            pictureBox.Name = name;
            pictureBox.Size = new Size(16, 16);
            pictureBox.TabIndex = tabIndex;
            pictureBox.TabStop = false;
        }

        /// <summary>
        /// Builds a one-row panel with a fixed 20-pixel icon column and an auto-sized text column.
        /// Callers put the icon at column 0 and the label at column 1.
        /// </summary>
        private static void SetupIconRowPanel(
            TableLayoutPanel panel,
            string name,
            Point location,
            Padding margin,
            Size size,
            int tabIndex)
        {
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.ColumnCount = 2;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            panel.ColumnStyles.Add(new ColumnStyle());
            panel.Dock = DockStyle.Fill;
            panel.Location = location;
            panel.Margin = margin;
            panel.Name = name;
            panel.RowCount = 1;
            panel.RowStyles.Add(new RowStyle());
            panel.Size = size;
            panel.TabIndex = tabIndex;
        }

        /// <summary>
        /// Every radio button gets tab index 0 because each is the first control in its own panel.
        /// </summary>
        private static void SetupRadioButton(RadioButton radioButton, string name, string text)
        {
            radioButton.AutoSize = true;
            radioButton.Dock = DockStyle.Fill;
            radioButton.Location = new Point(3, 0);
            radioButton.Margin = new Padding(3, 0, 3, 0);
            radioButton.Name = name;
            radioButton.Size = new Size(518, 17);
            radioButton.TabIndex = 0;
            radioButton.TabStop = true;
            radioButton.Text = text;
            radioButton.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// The outer panel has three columns: 140 pixels for captions, an auto-sized content column
        /// and a 10-pixel right gap. It has ten rows: nine auto-sized rows and a final 10-pixel
        /// spacer. The content rows are 0 document count, 1 duration, 2 procedure with hint, 3
        /// no-configuration text, 4 confirmation, 5 core server info, 6 caption with continuous
        /// run, 7 run with breaks and 8 Windows services. Layout is suspended on every panel first
        /// and resumed at the end, so all settings take effect in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelOuter = new TableLayoutPanel();
            _xmlLabelNoConfigurationDuringMigration = new XmlLabel();
            _xmlLabelMigrationTimesCaption = new XmlLabel();
            _labelDocumentsCountCaption = new XmlLabel();
            _labelMigrationDurationCaption = new XmlLabel();
            _labelMigrationDuration = new XmlLabel();
            _labelDocumentsCount = new XmlLabel();
            _labelMigrationProcedure = new XmlLabel();
            _tableLayoutPanelMigrationNonStop = new TableLayoutPanel();
            _radioButtonMigrationWithoutBreaks = new RadioButton();
            _tableLayoutPanelDeactivateNightlyBackup = new TableLayoutPanel();
            _pictureBoxWarningNightlyBackup = new PictureBox();
            _xmlLabelDeactivateNightlyBackup = new XmlLabel();
            _tableLayoutPanelWarningInactivity = new TableLayoutPanel();
            _xmlLabelWarningInactivity = new XmlLabel();
            _pictureBoxWarningInactivity = new PictureBox();
            _tableLayoutPanelMigrationWithInterruptions = new TableLayoutPanel();
            _radioButtonMigrationWithBreaks = new RadioButton();
            _xmlLabelMigrationWithInterruptions = new XmlLabel();
            _tableLayoutPanelWindowsServices = new TableLayoutPanel();
            _pictureBoxInfoWindowsService = new PictureBox();
            _xmlLabelInfoWindowsService = new XmlLabel();
            _xmlLabelDuringMigrationHint = new XmlLabel();
            _checkBoxConfirmation = new CheckBoxControl();
            _tableLayoutPanelInfoCoreServer = new TableLayoutPanel();
            _pictureBoxInfoCoreServer = new PictureBox();
            _xmlLabelInfoCoreServer = new XmlLabel();
            _tableLayoutPanelOuter.SuspendLayout();
            _tableLayoutPanelMigrationNonStop.SuspendLayout();
            _tableLayoutPanelDeactivateNightlyBackup.SuspendLayout();
            ((ISupportInitialize)_pictureBoxWarningNightlyBackup).BeginInit();
            _tableLayoutPanelWarningInactivity.SuspendLayout();
            ((ISupportInitialize)_pictureBoxWarningInactivity).BeginInit();
            _tableLayoutPanelMigrationWithInterruptions.SuspendLayout();
            _tableLayoutPanelWindowsServices.SuspendLayout();
            ((ISupportInitialize)_pictureBoxInfoWindowsService).BeginInit();
            _tableLayoutPanelInfoCoreServer.SuspendLayout();
            ((ISupportInitialize)_pictureBoxInfoCoreServer).BeginInit();
            SuspendLayout();

            // _tableLayoutPanelOuter
            _tableLayoutPanelOuter.ColumnCount = 3;
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            _tableLayoutPanelOuter.Controls.Add(_xmlLabelNoConfigurationDuringMigration, 1, 3);
            _tableLayoutPanelOuter.Controls.Add(_xmlLabelMigrationTimesCaption, 0, 6);
            _tableLayoutPanelOuter.Controls.Add(_labelDocumentsCountCaption, 0, 0);
            _tableLayoutPanelOuter.Controls.Add(_labelMigrationDurationCaption, 0, 1);
            _tableLayoutPanelOuter.Controls.Add(_labelMigrationDuration, 1, 1);
            _tableLayoutPanelOuter.Controls.Add(_labelDocumentsCount, 1, 0);
            _tableLayoutPanelOuter.Controls.Add(_labelMigrationProcedure, 0, 2);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelMigrationNonStop, 1, 6);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelMigrationWithInterruptions, 1, 7);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelWindowsServices, 1, 8);
            _tableLayoutPanelOuter.Controls.Add(_xmlLabelDuringMigrationHint, 1, 2);
            _tableLayoutPanelOuter.Controls.Add(_checkBoxConfirmation, 1, 4);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelInfoCoreServer, 1, 5);
            _tableLayoutPanelOuter.Dock = DockStyle.Fill;
            _tableLayoutPanelOuter.Location = new Point(0, 0);
            _tableLayoutPanelOuter.Margin = new Padding(0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 10;
            for (var row = 0; row < 9; row++)
            {
                _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            }

            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            _tableLayoutPanelOuter.Size = new Size(700, 333);
            _tableLayoutPanelOuter.TabIndex = 0;

            SetupXmlLabel(
                _xmlLabelNoConfigurationDuringMigration,
                "_xmlLabelNoConfigurationDuringMigration",
                new Point(145, 90),
                new Padding(5, 6, 5, 3),
                new Size(521, 16),
                23,
                "TextNoConfiguratinDuringMigration");

            SetupXmlLabel(
                _xmlLabelMigrationTimesCaption,
                "_xmlLabelMigrationTimesCaption",
                new Point(3, 198),
                new Padding(3, 15, 0, 0),
                new Size(137, 60),
                16,
                "TextMigrationTimes");

            SetupXmlLabel(
                _labelDocumentsCountCaption,
                "_labelDocumentsCountCaption",
                new Point(5, 6),
                new Padding(5, 6, 0, 6),
                new Size(135, 16),
                7,
                "TextDocumentsCount");

            SetupXmlLabel(
                _labelMigrationDurationCaption,
                "_labelMigrationDurationCaption",
                new Point(5, 34),
                new Padding(5, 6, 0, 6),
                new Size(135, 16),
                8,
                "TextMigrationDuration");

            SetupXmlLabel(
                _labelMigrationDuration,
                "_labelMigrationDuration",
                new Point(145, 34),
                new Padding(5, 6, 5, 6),
                new Size(521, 16),
                10,
                "TextMigrationDuration");

            SetupXmlLabel(
                _labelDocumentsCount,
                "_labelDocumentsCount",
                new Point(145, 6),
                new Padding(5, 6, 5, 6),
                new Size(521, 16),
                9,
                "TextDocumentsCount");

            SetupXmlLabel(
                _labelMigrationProcedure,
                "_labelMigrationProcedure",
                new Point(5, 62),
                new Padding(5, 6, 0, 6),
                new Size(135, 16),
                13,
                "TextMigrationProcedure");

            // _tableLayoutPanelMigrationNonStop
            _tableLayoutPanelMigrationNonStop.AutoSize = true;
            _tableLayoutPanelMigrationNonStop.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelMigrationNonStop.ColumnCount = 1;
            _tableLayoutPanelMigrationNonStop.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelMigrationNonStop.Controls.Add(_radioButtonMigrationWithoutBreaks, 0, 0);
            _tableLayoutPanelMigrationNonStop.Controls.Add(_tableLayoutPanelDeactivateNightlyBackup, 0, 1);
            _tableLayoutPanelMigrationNonStop.Controls.Add(_tableLayoutPanelWarningInactivity, 0, 2);
            _tableLayoutPanelMigrationNonStop.Dock = DockStyle.Fill;
            _tableLayoutPanelMigrationNonStop.Location = new Point(142, 196);
            _tableLayoutPanelMigrationNonStop.Margin = new Padding(2, 13, 5, 0);
            _tableLayoutPanelMigrationNonStop.Name = "_tableLayoutPanelMigrationNonStop";
            _tableLayoutPanelMigrationNonStop.RowCount = 3;
            _tableLayoutPanelMigrationNonStop.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationNonStop.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationNonStop.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationNonStop.Size = new Size(524, 62);
            _tableLayoutPanelMigrationNonStop.TabIndex = 19;

            SetupRadioButton(
                _radioButtonMigrationWithoutBreaks,
                "_radioButtonMigrationWithoutBreaks",
                "RadioButtonMigrationWithoutBreaks");

            // _tableLayoutPanelDeactivateNightlyBackup
            _tableLayoutPanelDeactivateNightlyBackup.Controls.Add(_pictureBoxWarningNightlyBackup, 0, 0);
            _tableLayoutPanelDeactivateNightlyBackup.Controls.Add(_xmlLabelDeactivateNightlyBackup, 1, 0);
            SetupIconRowPanel(
                _tableLayoutPanelDeactivateNightlyBackup,
                "_tableLayoutPanelDeactivateNightlyBackup",
                new Point(18, 22),
                new Padding(18, 5, 5, 0),
                new Size(501, 16),
                2);

            SetupIconPictureBox(_pictureBoxWarningNightlyBackup, "_pictureBoxWarningNightlyBackup", 0);

            SetupXmlLabel(
                _xmlLabelDeactivateNightlyBackup,
                "_xmlLabelDeactivateNightlyBackup",
                new Point(20, 0),
                new Padding(0),
                new Size(481, 16),
                1,
                "TextDeactivateNightlyBackup");

            // _tableLayoutPanelWarningInactivity
            _tableLayoutPanelWarningInactivity.Controls.Add(_xmlLabelWarningInactivity, 1, 0);
            _tableLayoutPanelWarningInactivity.Controls.Add(_pictureBoxWarningInactivity, 0, 0);
            SetupIconRowPanel(
                _tableLayoutPanelWarningInactivity,
                "_tableLayoutPanelWarningInactivity",
                new Point(18, 43),
                new Padding(18, 5, 5, 3),
                new Size(501, 16),
                3);

            SetupXmlLabel(
                _xmlLabelWarningInactivity,
                "_xmlLabelWarningInactivity",
                new Point(20, 0),
                new Padding(0),
                new Size(481, 16),
                0,
                "TextWarningInactivity");

            SetupIconPictureBox(_pictureBoxWarningInactivity, "_pictureBoxWarningInactivity", 1);

            // _tableLayoutPanelMigrationWithInterruptions
            _tableLayoutPanelMigrationWithInterruptions.AutoSize = true;
            _tableLayoutPanelMigrationWithInterruptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelMigrationWithInterruptions.ColumnCount = 1;
            _tableLayoutPanelMigrationWithInterruptions.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelMigrationWithInterruptions.Controls.Add(_radioButtonMigrationWithBreaks, 0, 0);
            _tableLayoutPanelMigrationWithInterruptions.Controls.Add(_xmlLabelMigrationWithInterruptions, 0, 1);
            _tableLayoutPanelMigrationWithInterruptions.Dock = DockStyle.Fill;
            _tableLayoutPanelMigrationWithInterruptions.Location = new Point(142, 263);
            _tableLayoutPanelMigrationWithInterruptions.Margin = new Padding(2, 5, 5, 0);
            _tableLayoutPanelMigrationWithInterruptions.Name = "_tableLayoutPanelMigrationWithInterruptions";
            _tableLayoutPanelMigrationWithInterruptions.RowCount = 2;
            _tableLayoutPanelMigrationWithInterruptions.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationWithInterruptions.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationWithInterruptions.Size = new Size(524, 36);
            _tableLayoutPanelMigrationWithInterruptions.TabIndex = 20;

            SetupRadioButton(
                _radioButtonMigrationWithBreaks,
                "_radioButtonMigrationWithBreaks",
                "RadioButtonMigrationWithBreaks");

            SetupXmlLabel(
                _xmlLabelMigrationWithInterruptions,
                "_xmlLabelMigrationWithInterruptions",
                new Point(20, 17),
                new Padding(20, 0, 3, 3),
                new Size(501, 16),
                1,
                "TextDefineMigrationTimes");

            // _tableLayoutPanelWindowsServices
            _tableLayoutPanelWindowsServices.Controls.Add(_pictureBoxInfoWindowsService, 0, 0);
            _tableLayoutPanelWindowsServices.Controls.Add(_xmlLabelInfoWindowsService, 1, 0);
            SetupIconRowPanel(
                _tableLayoutPanelWindowsServices,
                "_tableLayoutPanelWindowsServices",
                new Point(160, 304),
                new Padding(20, 5, 5, 3),
                new Size(506, 16),
                21);

            SetupIconPictureBox(_pictureBoxInfoWindowsService, "_pictureBoxInfoWindowsService", 0);

            SetupXmlLabel(
                _xmlLabelInfoWindowsService,
                "_xmlLabelInfoWindowsService",
                new Point(20, 0),
                new Padding(0),
                new Size(486, 16),
                1,
                "TextWindowsServiceInformation");

            SetupXmlLabel(
                _xmlLabelDuringMigrationHint,
                "_xmlLabelDuringMigrationHint",
                new Point(145, 59),
                new Padding(5, 3, 5, 3),
                new Size(521, 22),
                22,
                "TextDuringMigrationHint");

            // _checkBoxConfirmation
            _checkBoxConfirmation.AutoSize = true;
            _checkBoxConfirmation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _checkBoxConfirmation.Checked = false;
            _checkBoxConfirmation.Dock = DockStyle.Fill;
            _checkBoxConfirmation.Location = new Point(143, 113);
            _checkBoxConfirmation.Margin = new Padding(3, 4, 4, 4);
            _checkBoxConfirmation.Name = "_checkBoxConfirmation";
            _checkBoxConfirmation.Padding = new Padding(2, 5, 3, 3);
            _checkBoxConfirmation.Size = new Size(524, 36);
            _checkBoxConfirmation.TabIndex = 11;
            _checkBoxConfirmation.Text = "checkBoxControl1";

            // _tableLayoutPanelInfoCoreServer
            _tableLayoutPanelInfoCoreServer.Controls.Add(_pictureBoxInfoCoreServer, 0, 0);
            _tableLayoutPanelInfoCoreServer.Controls.Add(_xmlLabelInfoCoreServer, 1, 0);
            SetupIconRowPanel(
                _tableLayoutPanelInfoCoreServer,
                "_tableLayoutPanelInfoCoreServer",
                new Point(147, 158),
                new Padding(7, 5, 4, 3),
                new Size(520, 22),
                24);

            SetupIconPictureBox(_pictureBoxInfoCoreServer, "_pictureBoxInfoCoreServer", 0);

            // _xmlLabelInfoCoreServer
            _xmlLabelInfoCoreServer.AutoSize = true;
            _xmlLabelInfoCoreServer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _xmlLabelInfoCoreServer.Dock = DockStyle.Fill;
            _xmlLabelInfoCoreServer.Location = new Point(23, 3);
            _xmlLabelInfoCoreServer.MultiLineEnabled = true;
            _xmlLabelInfoCoreServer.Name = "_xmlLabelInfoCoreServer";
            _xmlLabelInfoCoreServer.Size = new Size(494, 16);
            _xmlLabelInfoCoreServer.TabIndex = 1;
            _xmlLabelInfoCoreServer.TabStop = false;
            _xmlLabelInfoCoreServer.Text = "TextCoreServerInformation";
            _xmlLabelInfoCoreServer.TextAlignment = ContentAlignment.TopLeft;

            // ConfigureMigrationView
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanelOuter);
            DoubleBuffered = true;
            Name = "ConfigureMigrationView";
            Size = new Size(700, 333);
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            _tableLayoutPanelMigrationNonStop.ResumeLayout(false);
            _tableLayoutPanelMigrationNonStop.PerformLayout();
            _tableLayoutPanelDeactivateNightlyBackup.ResumeLayout(false);
            _tableLayoutPanelDeactivateNightlyBackup.PerformLayout();
            ((ISupportInitialize)_pictureBoxWarningNightlyBackup).EndInit();
            _tableLayoutPanelWarningInactivity.ResumeLayout(false);
            _tableLayoutPanelWarningInactivity.PerformLayout();
            ((ISupportInitialize)_pictureBoxWarningInactivity).EndInit();
            _tableLayoutPanelMigrationWithInterruptions.ResumeLayout(false);
            _tableLayoutPanelMigrationWithInterruptions.PerformLayout();
            _tableLayoutPanelWindowsServices.ResumeLayout(false);
            _tableLayoutPanelWindowsServices.PerformLayout();
            ((ISupportInitialize)_pictureBoxInfoWindowsService).EndInit();
            _tableLayoutPanelInfoCoreServer.ResumeLayout(false);
            _tableLayoutPanelInfoCoreServer.PerformLayout();
            ((ISupportInitialize)_pictureBoxInfoCoreServer).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
