namespace PeldeRel.Migration.Wizard.Presentation.AreaConfiguration
{
    partial class AreaNamesConfigurationEntryControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this._textBoxName = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this._xGridComboBoxType = new Torderel.Framework.Windows.Controls.XGridComboBox();
            this._xmlLabelBrvName = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelOuter.ColumnCount = 4;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.Controls.Add(this._checkBoxEnabled, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._xGridComboBoxType, 2, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelBrvName, 3, 0);
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 1;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(480, 29);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _checkBoxEnabled
            // 
            this._checkBoxEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._checkBoxEnabled.AutoSize = true;
            this._checkBoxEnabled.Location = new System.Drawing.Point(3, 7);
            this._checkBoxEnabled.Name = "_checkBoxEnabled";
            this._checkBoxEnabled.Size = new System.Drawing.Size(15, 14);
            this._checkBoxEnabled.TabIndex = 3;
            this._checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // _textBoxName
            // 
            this._textBoxName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._textBoxName.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this._textBoxName.Location = new System.Drawing.Point(33, 3);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.Size = new System.Drawing.Size(144, 22);
            this._textBoxName.TabIndex = 1;
            this._textBoxName.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.Normal;
            // 
            // _xGridComboBoxType
            // 
            this._xGridComboBoxType.AccessibleName = "XGridComboBox";
            this._xGridComboBoxType.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this._xGridComboBoxType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._xGridComboBoxType.DataMember = null;
            this._xGridComboBoxType.DisplayMember = null;
            this._xGridComboBoxType.DontSetFocusIntoTextBox = false;
            this._xGridComboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._xGridComboBoxType.Location = new System.Drawing.Point(183, 3);
            this._xGridComboBoxType.MinimumSize = new System.Drawing.Size(0, 17);
            this._xGridComboBoxType.Name = "_xGridComboBoxType";
            this._xGridComboBoxType.OwnerWorkItem = null;
            this._xGridComboBoxType.PerformColumnsAutoResizeOnDropDown = false;
            this._xGridComboBoxType.SelectedItem = null;
            this._xGridComboBoxType.SelectedRow = null;
            this._xGridComboBoxType.SelectedValue = null;
            this._xGridComboBoxType.Size = new System.Drawing.Size(94, 23);
            this._xGridComboBoxType.TabIndex = 2;
            this._xGridComboBoxType.ValueMember = null;
            // 
            // _xmlLabelBrvName
            // 
            this._xmlLabelBrvName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._xmlLabelBrvName.AutoSize = true;
            this._xmlLabelBrvName.Location = new System.Drawing.Point(383, 6);
            this._xmlLabelBrvName.MultiLineEnabled = false;
            this._xmlLabelBrvName.Name = "_xmlLabelBrvName";
            this._xmlLabelBrvName.Size = new System.Drawing.Size(48, 16);
            this._xmlLabelBrvName.TabIndex = 0;
            this._xmlLabelBrvName.TabStop = false;
            this._xmlLabelBrvName.Text = "xmlLabel1";
            this._xmlLabelBrvName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // AreaNamesConfigurationEntryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AreaNamesConfigurationEntryControl";
            this.Size = new System.Drawing.Size(480, 29);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;


        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelBrvName;
        private Torderel.Framework.Windows.Controls.XGridComboBox _xGridComboBoxType;
        private System.Windows.Forms.CheckBox _checkBoxEnabled;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox _textBoxName;
    }
}
