/*
 * Displays one hint as a single-column stack of a bold caption, a confirmation checkbox, an
 * instruction label and a collapsible details panel. Property setters write straight into the
 * child controls, and an empty instruction or details text hides that part instead. Child events
 * are hooked up in OnLoad and raised again as this control's own events, with checkbox changes
 * carrying the hint Key. A private flag mirrors the checkbox, so programmatic and user changes
 * each raise HintCheckedChanged once per change of that flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints
{
    public class HintItemControl : UserControl
    {
        #region fields

        /// <summary>
        /// Holds the last value pushed through CheckBoxChecked. The setter compares against this
        /// flag rather than the checkbox, because when the checkbox's CheckedChanged handler runs,
        /// the checkbox already holds the new value.
        /// </summary>
        private bool _checkBoxChecked;
        private IContainer components;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the hint key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the Caption of the HintItemControl.
        /// </summary>
        public string Caption
        {
            get { return _labelCaption.Text; }
            set { _labelCaption.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text of the CheckBox.
        /// </summary>
        public string CheckBoxText
        {
            get { return _checkBoxControl.Text; }
            set { _checkBoxControl.Text = value; }
        }

        /// <summary>
        /// Gets or sets the CheckBoxChecked of the HintItemControl.
        /// </summary>
        public bool CheckBoxChecked
        {
            get { return _checkBoxControl.Checked; }
            set
            {
                // This guards against re-entry. Setting _checkBoxControl.Checked below raises
                // CheckedChanged once the OnLoad handlers are attached, which calls this setter
                // again with the same value and stops here, so the event is raised only once.
                if (_checkBoxChecked == value)
                {
                    return;
                }

                _checkBoxChecked = value;
                _checkBoxControl.Checked = _checkBoxChecked;
                // When HintListControl builds a row, this runs inside its object initializer
                // before its handlers are attached and before Key is assigned, so that first value
                // reaches no subscriber.
                FireHintCheckedChanged(Key, _checkBoxChecked);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the CheckBox is enabled
        /// </summary>
        public bool CheckBoxEnabled
        {
            get { return _checkBoxControl.Enabled; }
            set { _checkBoxControl.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the Instruction of the HintItemControl.
        /// </summary>
        public string Instruction
        {
            get { return _labelInstructionText.Text; }
            set
            {
                // Null or empty only hides the label and keeps its previous text, so the getter
                // can still return older text while nothing is shown.
                if (string.IsNullOrEmpty(value))
                {
                    _labelInstructionText.Visible = false;
                    return;
                }

                _labelInstructionText.Visible = true;
                _labelInstructionText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the DetailsCaption (link) of the HintItemControl.
        /// </summary>
        public string DetailsCaption
        {
            get { return _collapsiblePanel.Caption; }
            set { _collapsiblePanel.Caption = value; }
        }

        /// <summary>
        /// Gets or sets the DetailsText of the HintItemControl.
        /// </summary>
        public string DetailsText
        {
            get { return _collapsiblePanel.DetailsText; }
            set
            {
                // Same rule as Instruction: no details text hides the whole collapsible panel,
                // including its caption, instead of showing an empty expander.
                if (string.IsNullOrEmpty(value))
                {
                    _collapsiblePanel.Visible = false;
                    return;
                }
                _collapsiblePanel.Visible = true;
                _collapsiblePanel.DetailsText = value;
            }
        }

        #endregion

        #region constructors

        public HintItemControl()
        {
            // InitializeComponent has to run first, because the helper calls below use
            // _labelInstructionText, which it creates.
            InitializeComponent();

            SetFontSize();
            SetColors();
            AddLexInformHandling(_labelInstructionText);
        }

        #endregion

        #region overrides

        /// <summary>
        /// Handlers are attached here rather than in the constructor, so values set while the
        /// control is built and not yet loaded do not pass through OnCheckBoxCheckedChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _collapsiblePanel.LinkClicked += OnCollapsiblePanelLinkClicked;
            _collapsiblePanel.CollapsiblePanelClicked += OnCollapsiblePanelClicked;
            _labelInstructionText.LinkClicked += OnInstructionLabelLinkClicked;
            _checkBoxControl.CheckedChanged += OnCheckBoxCheckedChanged;
        }

        /// <summary>
        /// Detaches the handlers added in OnLoad before the base disposal runs. The
        /// null-conditional call disposes components only when it has been set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _collapsiblePanel.LinkClicked -= OnCollapsiblePanelLinkClicked;
                _checkBoxControl.CheckedChanged -= OnCheckBoxCheckedChanged;
                _collapsiblePanel.CollapsiblePanelClicked -= OnCollapsiblePanelClicked;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region events

        public event EventHandler<ConfirmationEventArgs> HintCheckedChanged;

        /// <summary>
        /// Packs the hint key and the new state into ConfirmationEventArgs; HintListControl reads
        /// them back through ConfirmationState and raises them again.
        /// </summary>
        private void FireHintCheckedChanged(string key, bool isChecked)
        {
            // ReSharper disable once PossibleNullReferenceException
            HintCheckedChanged?.Invoke(this,new ConfirmationEventArgs(key, isChecked));
        }

        private void FireCollapsiblePanelClicked()
        {
            // Sets the panel's ProStContext to the key with a fixed prefix. For example, Key
            // "Backup" gives "HintItemControl.Backup", and a null Key gives "HintItemControl.". No
            // event of this control is raised here.
            _collapsiblePanel.ProStContext = "HintItemControl." + Key;
        }

        public event EventHandler<ActionClickedEventArgs> CollapsiblePanelLinkClicked;

        private void FireCollapsiblePanelLinkClicked(ActionClickedEventArgs eventArgs)
        {
            // ReSharper disable once PossibleNullReferenceException
            CollapsiblePanelLinkClicked?.Invoke(this,eventArgs);
        }

        public event EventHandler<LinkClickedEventArgs> InstructionLabelLinkClicked;

        private void FireInstructionLabelLinkClicked(LinkClickedEventArgs eventArgs)
        {
            // ReSharper disable once PossibleNullReferenceException
            InstructionLabelLinkClicked?.Invoke(this, eventArgs);
        }

        #endregion
        #region event handlers

        /// <summary>
        /// Routes a user click through the CheckBoxChecked setter, so the mirror flag is updated
        /// and HintCheckedChanged is raised with the Key.
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBoxChecked = _checkBoxControl.Checked;
        }

        private void OnCollapsiblePanelClicked(object sender, EventArgs e)
        {
            FireCollapsiblePanelClicked();
        }

        private void OnCollapsiblePanelLinkClicked(object sender, ActionClickedEventArgs e)
        {
            FireCollapsiblePanelLinkClicked(e);
        }

        private void OnInstructionLabelLinkClicked(object sender, LinkClickedEventArgs e)
        {
            FireInstructionLabelLinkClicked(e);
        }

        #endregion

        #region helpers

        private void SetFontSize()
        {
            // set the fonts depend on the DPI value.
            GuiHelper.SetFontSize(_labelInstructionText);
        }

        private void SetColors()
        {
            // changes to colors should first be discussed within the documentation team and with UI design
            _labelInstructionText.BackColor = GuiHelper.LabelInstructionTextBackColor;          
        }

        /// <summary>
        /// Assigns the images used by <see cref="XmlLabel"/> objects
        /// </summary>
        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            // Gives the passed label the shared image set; the constructor applies this only to
            // the instruction label, not to the caption.
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Single-column table with four auto-sized rows: the caption in row 0, the checkbox in row
        /// 1, the instruction in row 2 and the details panel in row 3.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanel;
        private XmlLabel _labelCaption;
        private XmlLabel _labelInstructionText;
        /// <summary>
        /// Starts collapsed. Its LinkClicked and CollapsiblePanelClicked events feed the handlers
        /// attached in OnLoad.
        /// </summary>
        private CollapsiblePanel _collapsiblePanel;
        private CheckBoxControl _checkBoxControl;

        /// <summary> 
        /// Vom Komponenten-Designer generierter Code
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            _labelCaption = new XmlLabel();
            _labelInstructionText = new XmlLabel();
            _collapsiblePanel = new CollapsiblePanel();
            _checkBoxControl = new CheckBoxControl();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._labelCaption, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._labelInstructionText, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._collapsiblePanel, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._checkBoxControl, 0, 1);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new Point(0, 0);
            this._tableLayoutPanel.Margin = new Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new RowStyle());
            this._tableLayoutPanel.Size = new Size(263, 159);
            this._tableLayoutPanel.TabIndex = 0;
            this._labelCaption.AutoSize = true;
            this._labelCaption.Dock = DockStyle.Fill;
            this._labelCaption.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this._labelCaption.Location = new Point(0, 0);
            this._labelCaption.Margin = new Padding(0);
            this._labelCaption.MultiLineEnabled = true;
            this._labelCaption.Name = "_labelCaption";
            this._labelCaption.Padding = new Padding(3, 0, 0, 7);
            this._labelCaption.Size = new Size(263, 26);
            this._labelCaption.TabIndex = 0;
            this._labelCaption.Text = "CaptionText";
            this._labelCaption.TextAlignment = ContentAlignment.TopLeft;
            this._labelInstructionText.AutoSize = true;
            this._labelInstructionText.Dock = DockStyle.Fill;
            this._labelInstructionText.Location = new Point(3, 54);
            this._labelInstructionText.Margin = new Padding(3, 0, 0, 0);
            this._labelInstructionText.MultiLineEnabled = true;
            this._labelInstructionText.Name = "_labelInstructionText";
            this._labelInstructionText.Padding = new Padding(6);
            this._labelInstructionText.Size = new Size(260, 28);
            this._labelInstructionText.TabIndex = 5;
            this._labelInstructionText.Text = "InstructionText";
            this._labelInstructionText.TextAlignment = ContentAlignment.TopLeft;
            this._collapsiblePanel.ActionText = "";
            this._collapsiblePanel.AutoSize = true;
            this._collapsiblePanel.Caption = "Content";
            this._collapsiblePanel.Collapsed = true;
            this._collapsiblePanel.DetailsText = "Content";
            this._collapsiblePanel.Dock = DockStyle.Fill;
            this._collapsiblePanel.IsCaptionBold = false;
            this._collapsiblePanel.Location = new Point(4, 84);
            this._collapsiblePanel.Margin = new Padding(4, 2, 2, 2);
            this._collapsiblePanel.Name = "_collapsiblePanel";
            this._collapsiblePanel.Size = new Size(257, 73);
            this._collapsiblePanel.TabIndex = 4;
            this._checkBoxControl.AutoSize = true;
            this._checkBoxControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._checkBoxControl.Checked = false;
            this._checkBoxControl.Dock = DockStyle.Fill;
            this._checkBoxControl.Location = new Point(3, 26);
            this._checkBoxControl.Margin = new Padding(3, 0, 0, 0);
            this._checkBoxControl.Name = "_checkBoxControl";
            this._checkBoxControl.Size = new Size(260, 28);
            this._checkBoxControl.TabIndex = 6;
            this._checkBoxControl.Text = "checkBoxText";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new Padding(0);
            this.Name = "HintItemControl";
            this.Size = new Size(263, 159);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
