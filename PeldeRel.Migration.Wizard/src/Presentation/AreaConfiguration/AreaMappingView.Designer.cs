using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.ViewModels;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Presentation.AreaConfiguration
{
    /// <summary>
    /// View that hosts the AreaMappingListControl and supports the user during the process of
    /// assigning the areas.
    /// </summary>
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView")]
    public class AreaMappingView : UserControl
    {        
        private System.ComponentModel.IContainer            components;
        private TableLayoutPanel                            _tableLayoutPanelOuter;
        private XmlLabel                                    _xmlLabelCaption;
        private XmlLabel                                    _xmlLabelDesription;
        private RoundedButton                               _roundedButtonConfigureAreas;
        private AreaMappingListControl                      _areaMappingListControl;
        private XmlLabel                                    _xmlLabelConfigureAreasDescription;
        private TableLayoutPanel                            
                                                            _tableLayoutPanelHintStandardAreasNotMapped;
        private PictureBox                                  _pictureBoxHintStandardAreasNotMapped;
        private XmlLabel                                    _xmlLabelHintStandardAreasNotMapped;
        private CheckBoxControl                             _checkBoxControl;

        /// <summary>
        /// Controller contains the presentation logic.
        /// </summary>
        [CreateNew]
        public AreaMappingController                        Controller { get; set; }

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public AreaMappingView()
        {
            InitializeComponent();

            SetPaddings();

            SetFontSize();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetBindings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _roundedButtonConfigureAreas.Click 
                    -= Controller.OnConfigureAreasClicked;

                _areaMappingListControl.SelectedValueChanged -= Controller.OnSelectedValueChanged;

                _xmlLabelDesription.LinkClicked -= Controller.OnLinkClicked;

                _checkBoxControl.CheckedChanged -= Controller.OnConfirmationCheckedChanged;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        // PRIVATE METHODS
        private void SetPaddings()
        {
           _tableLayoutPanelOuter.Padding =
                new System.Windows.Forms.Padding(
                    GuiHelper.PaddingLeft,
                    GuiHelper.PaddingTopBig,
                    GuiHelper.PaddingRight,
                    GuiHelper.PaddingBottom);
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        private void SetBindings()
        {
            _areaMappingListControl.OwnerWorkItem = Controller.WorkItem;

            // Set bindings for labels and button.
            _xmlLabelCaption.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionText));

            if (Controller.RequirementsReport.IsMittelstand)
            {
                SetMittelstandSpecificBindings();
            }
            else
            {
                SetDefaultBindings();
            }

           _xmlLabelDesription.Images = GuiHelper.XmlLabelImages;

            _xmlLabelDesription.LinkClicked += Controller.OnLinkClicked;

            _pictureBoxHintStandardAreasNotMapped.DataBindings.Add(
                "Image",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.HintStandardAreasNotMappedImage));

            _xmlLabelHintStandardAreasNotMapped.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.HintStandardAreasNotMappedText));

            _xmlLabelConfigureAreasDescription.DataBindings.Add(
                "Visible",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ConfigureAreasVisible));

            _xmlLabelConfigureAreasDescription.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ConfigureAreasDescriptionText));

            _roundedButtonConfigureAreas.DataBindings.Add(
                "Visible",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ConfigureAreasVisible));

            _roundedButtonConfigureAreas.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ConfigureAreasButtonText));

            _roundedButtonConfigureAreas.DataBindings.Add(
                "Enabled",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.IsEnabled));

            // AreaMappingListControl.
            _areaMappingListControl.DataBindings.Add(
                "ErrorProviderText",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ErrorProviderText));

            _areaMappingListControl.DataBindings.Add(
                "ErrorProviderIcon",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.ErrorProviderIcon));

            _areaMappingListControl.DataBindings.Add(
                "IsErrorProviderVisible",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.IsErrorProviderVisible));

            _areaMappingListControl.DataBindings.Add(
                "EmptyClientCellText",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.EmptyClientCellText));

            _areaMappingListControl.DataBindings.Add(
                "EmptyCaseFileCellText",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.EmptyCaseFileCellText));

            _areaMappingListControl.DataBindings.Add(
                "Enabled",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.IsEnabled));

            // AreaMappingListControl Header.
            _areaMappingListControl.DataBindings.Add(
                "CaptionDmsClassicAreaId",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionDmsClassicAreaIdText));

            _areaMappingListControl.DataBindings.Add(
                "CaptionDmsClassic",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionDmsClassicAreasText));

            _areaMappingListControl.DataBindings.Add(
                "CaptionDocumentsCaseFileRelated",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionDocumentsCaseFileText));

            _areaMappingListControl.DataBindings.Add(
                "AreasDmsClassic",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.AreasDmsClassic),
                true);

            _areaMappingListControl.DataBindings.Add(
                "AreasDocumentsClientRelated",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.AreasDocumentsClientRelated),
                true);

            _areaMappingListControl.DataBindings.Add(
                "AreasDocumentsCaseFileRelated",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.AreasDocumentsCaseFileRelated),
                true);

            _areaMappingListControl.DataBindings.Add(
                "AreaMappings",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.AreaMappings),
                true);

            _areaMappingListControl.DataBindings.Add(
                "IsCaseFileColumnVisible",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.IsCaseFileColumnVisible));

            // CheckBoxControl.
            _checkBoxControl.DataBindings.Add(
                "Checked",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CheckBoxChecked));

            _checkBoxControl.DataBindings.Add(
                "Enabled",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.IsEnabled));

            // Events.
            _roundedButtonConfigureAreas.Click 
                        += Controller.OnConfigureAreasClicked;

            _areaMappingListControl.SelectedValueChanged += Controller.OnSelectedValueChanged;

            _checkBoxControl.CheckedChanged 
                += Controller.OnConfirmationCheckedChanged;
        }

        private void SetDefaultBindings()
        {
            _xmlLabelDesription.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.DescriptionText));

            _checkBoxControl.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CheckBoxText));

            _areaMappingListControl.DataBindings.Add(
                "CaptionDocumentsClientRelated",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionDocumentsClientsText));

            _tableLayoutPanelHintStandardAreasNotMapped.DataBindings.Add(
                "Visible",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.HintStandardAreasNotMappedVisible));
        }

        private void SetMittelstandSpecificBindings()
        {
            _xmlLabelDesription.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.DescriptionTextForMittelstand));

            _checkBoxControl.DataBindings.Add(
                "Text",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CheckBoxTextForMittelstand));

            _areaMappingListControl.DataBindings.Add(
                "CaptionDocumentsClientRelated",
                Controller.AreaMappingViewModel,
                nameof(AreaMappingViewModel.CaptionDocumentsClientsTextForMittelstand));

            _tableLayoutPanelHintStandardAreasNotMapped.Visible = false;
        }

        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._checkBoxControl = new Base.Presentation.Common.CheckBoxControl();
            this._areaMappingListControl = new AreaMappingListControl();
            this._xmlLabelHintStandardAreasNotMapped = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._pictureBoxHintStandardAreasNotMapped = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanelHintStandardAreasNotMapped = new TableLayoutPanel();
            this._xmlLabelConfigureAreasDescription = new XmlLabel();
            this._roundedButtonConfigureAreas = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._xmlLabelDesription = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelOuter.SuspendLayout();
            this._tableLayoutPanelHintStandardAreasNotMapped.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxHintStandardAreasNotMapped)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoScroll = true;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelCaption, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelDesription, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._areaMappingListControl, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._roundedButtonConfigureAreas, 0, 5);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelConfigureAreasDescription, 0, 4);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelHintStandardAreasNotMapped, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._checkBoxControl, 0, 6);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 8;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(651, 647);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // checkBoxControl
            // 
            this._checkBoxControl.AutoSize = true;
            this._checkBoxControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControl.Checked = false;
            this._checkBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControl.Location = new System.Drawing.Point(3, 198);
            this._checkBoxControl.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this._checkBoxControl.Name = "_checkBoxControl";
            this._checkBoxControl.Size = new System.Drawing.Size(648, 28);
            this._checkBoxControl.TabIndex = 7;
            this._checkBoxControl.Text = "checkBoxText";
            // 
            // areaMappingListControl
            // 
            this._areaMappingListControl.AutoSize = true;
            this._areaMappingListControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._areaMappingListControl.CaptionDmsClassic = "DMS classic";
            this._areaMappingListControl.CaptionDmsClassicAreaId = "ID";
            this._areaMappingListControl.CaptionDocumentsCaseFileRelated = "Aktenbezug";
            this._areaMappingListControl.CaptionDocumentsClientRelated = "Mandantenbezug";
            this._areaMappingListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._areaMappingListControl.EmptyCaseFileCellText = null;
            this._areaMappingListControl.EmptyClientCellText = null;
            this._areaMappingListControl.ErrorProviderIcon = null;
            this._areaMappingListControl.ErrorProviderText = null;
            this._areaMappingListControl.IsCaseFileColumnVisible = false;
            this._areaMappingListControl.IsErrorProviderVisible = false;
            this._areaMappingListControl.Location = new System.Drawing.Point(0, 96);
            this._areaMappingListControl.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this._areaMappingListControl.Name = "_areaMappingListControl";
            this._areaMappingListControl.OwnerWorkItem = null;
            this._areaMappingListControl.Size = new System.Drawing.Size(651, 22);
            this._areaMappingListControl.TabIndex = 3;
            // 
            // xmlLabelHintStandardAreasNotMapped
            // 
            this._xmlLabelHintStandardAreasNotMapped.AutoSize = true;
            this._xmlLabelHintStandardAreasNotMapped.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelHintStandardAreasNotMapped.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelHintStandardAreasNotMapped.Location = new System.Drawing.Point(32, 3);
            this._xmlLabelHintStandardAreasNotMapped.MultiLineEnabled = true;
            this._xmlLabelHintStandardAreasNotMapped.Name = "_xmlLabelHintStandardAreasNotMapped";
            this._xmlLabelHintStandardAreasNotMapped.Size = new System.Drawing.Size(616, 16);
            this._xmlLabelHintStandardAreasNotMapped.TabIndex = 1;
            this._xmlLabelHintStandardAreasNotMapped.TabStop = false;
            this._xmlLabelHintStandardAreasNotMapped.Text = "Standardbereiche sind nicht belegt";
            this._xmlLabelHintStandardAreasNotMapped.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pictureBoxHintStandardAreasNotMapped
            // 
            this._pictureBoxHintStandardAreasNotMapped.Location = new System.Drawing.Point(3, 3);
            this._pictureBoxHintStandardAreasNotMapped.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this._pictureBoxHintStandardAreasNotMapped.Name = "_pictureBoxHintStandardAreasNotMapped";
            this._pictureBoxHintStandardAreasNotMapped.Size = new System.Drawing.Size(16, 16);
            this._pictureBoxHintStandardAreasNotMapped.TabIndex = 0;
            this._pictureBoxHintStandardAreasNotMapped.TabStop = false;
            // 
            // tableLayoutPanelHintStandardAreasNotMapped
            // 
            this._tableLayoutPanelHintStandardAreasNotMapped.AutoSize = true;
            this._tableLayoutPanelHintStandardAreasNotMapped.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelHintStandardAreasNotMapped.ColumnCount = 2;
            this._tableLayoutPanelHintStandardAreasNotMapped.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelHintStandardAreasNotMapped.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelHintStandardAreasNotMapped.Controls.Add(this._pictureBoxHintStandardAreasNotMapped, 0, 0);
            this._tableLayoutPanelHintStandardAreasNotMapped.Controls.Add(this._xmlLabelHintStandardAreasNotMapped, 1, 0);
            this._tableLayoutPanelHintStandardAreasNotMapped.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelHintStandardAreasNotMapped.Location = new System.Drawing.Point(0, 54);
            this._tableLayoutPanelHintStandardAreasNotMapped.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._tableLayoutPanelHintStandardAreasNotMapped.Name = "_tableLayoutPanelHintStandardAreasNotMapped";
            this._tableLayoutPanelHintStandardAreasNotMapped.RowCount = 1;
            this._tableLayoutPanelHintStandardAreasNotMapped.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelHintStandardAreasNotMapped.Size = new System.Drawing.Size(651, 22);
            this._tableLayoutPanelHintStandardAreasNotMapped.TabIndex = 5;
            // 
            // xmlLabelConfigureAreasDescription
            // 
            this._xmlLabelConfigureAreasDescription.AutoSize = true;
            this._xmlLabelConfigureAreasDescription.Location = new System.Drawing.Point(3, 138);
            this._xmlLabelConfigureAreasDescription.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this._xmlLabelConfigureAreasDescription.MultiLineEnabled = true;
            this._xmlLabelConfigureAreasDescription.Name = "_xmlLabelConfigureAreasDescription";
            this._xmlLabelConfigureAreasDescription.Size = new System.Drawing.Size(645, 16);
            this._xmlLabelConfigureAreasDescription.TabIndex = 4;
            this._xmlLabelConfigureAreasDescription.TabStop = false;
            this._xmlLabelConfigureAreasDescription.Text = "xmlLabel1";
            this._xmlLabelConfigureAreasDescription.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // roundedButtonConfigureAreas
            // 
            this._roundedButtonConfigureAreas.AutoSize = true;
            this._roundedButtonConfigureAreas.Location = new System.Drawing.Point(3, 160);
            this._roundedButtonConfigureAreas.MinimumSize = new System.Drawing.Size(152, 25);
            this._roundedButtonConfigureAreas.Name = "_roundedButtonConfigureAreas";
            this._roundedButtonConfigureAreas.Size = new System.Drawing.Size(152, 25);
            this._roundedButtonConfigureAreas.TabIndex = 2;
            this._roundedButtonConfigureAreas.Text = "Indiv. Bereiche definieren";
            // 
            // xmlLabelDesription
            // 
            this._xmlLabelDesription.AutoSize = true;
            this._xmlLabelDesription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelDesription.Location = new System.Drawing.Point(3, 25);
            this._xmlLabelDesription.MultiLineEnabled = true;
            this._xmlLabelDesription.Name = "_xmlLabelDesription";
            this._xmlLabelDesription.Size = new System.Drawing.Size(645, 16);
            this._xmlLabelDesription.TabIndex = 1;
            this._xmlLabelDesription.TabStop = false;
            this._xmlLabelDesription.Text = "Prüfen Sie...";
            this._xmlLabelDesription.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // xmlLabelCaption
            // 
            this._xmlLabelCaption.AutoSize = true;
            this._xmlLabelCaption.Location = new System.Drawing.Point(3, 3);
            this._xmlLabelCaption.MultiLineEnabled = false;
            this._xmlLabelCaption.Name = "_xmlLabelCaption";
            this._xmlLabelCaption.Size = new System.Drawing.Size(65, 16);
            this._xmlLabelCaption.TabIndex = 0;
            this._xmlLabelCaption.TabStop = false;
            this._xmlLabelCaption.Text = "Übernahme...";
            this._xmlLabelCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // AreaMappingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.DoubleBuffered = true;
            this.Name = "AreaMappingView";
            this.Size = new System.Drawing.Size(651, 647);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this._tableLayoutPanelHintStandardAreasNotMapped.ResumeLayout(false);
            this._tableLayoutPanelHintStandardAreasNotMapped.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxHintStandardAreasNotMapped)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
