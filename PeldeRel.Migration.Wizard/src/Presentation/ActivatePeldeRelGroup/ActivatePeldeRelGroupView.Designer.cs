namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup
{
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel;
    using Torderel.Framework.Windows.Controls;

    public partial class ActivatePeldeRelGroupView
    {
        private System.ComponentModel.IContainer components;

        private TableLayoutPanel _tableLayoutPanel;
        private Headline2 _headline;
        private TableLayoutPanel _tableLayoutPanelInstruction;
        private XmlLabel _xmlLabelInstructionText;
        private TableLayoutPanel _tableLayoutPanelMachines;
        private TableLayoutPanel _tableLayoutPanelButtons;
        private RoundedButton _roundedButtonOk;
        private RoundedButton _roundedButtonCancel;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            _headline = new Headline2();
            _tableLayoutPanelInstruction = new TableLayoutPanel();
            _xmlLabelInstructionText = new XmlLabel();
            _tableLayoutPanelMachines = new TableLayoutPanel();
            _tableLayoutPanelButtons = new TableLayoutPanel();
            _roundedButtonOk = new RoundedButton();
            _roundedButtonCancel = new RoundedButton();
            _tableLayoutPanel.SuspendLayout();
            _tableLayoutPanelInstruction.SuspendLayout();
            _tableLayoutPanelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanel.ColumnCount = 1;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.Controls.Add(_headline, 0, 0);
            _tableLayoutPanel.Controls.Add(_tableLayoutPanelInstruction, 0, 1);
            _tableLayoutPanel.Controls.Add(_tableLayoutPanelMachines, 0, 2);
            _tableLayoutPanel.Controls.Add(_tableLayoutPanelButtons, 0, 3);
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.Padding = new Padding(16, 15, 16, 24);
            _tableLayoutPanel.RowCount = 4;
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.Size = new System.Drawing.Size(700, 400);
            _tableLayoutPanel.TabIndex = 1;
            // 
            // _headline
            // 
            _headline.AutoSize = true;
            _headline.Location = new System.Drawing.Point(16, 15);
            _headline.Margin = new Padding(0, 0, 0, 10);
            _headline.Name = "_headline";
            _headline.OwnerWorkItem = null;
            _headline.Size = new System.Drawing.Size(58, 13);
            _headline.TabIndex = 0;
            _headline.Text = "Überschrift";
            //
            // _tableLayoutPanelInstruction
            //
            _tableLayoutPanelInstruction.AutoSize = true;
            _tableLayoutPanelInstruction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelInstruction.BackColor = System.Drawing.Color.White;
            _tableLayoutPanelInstruction.ColumnCount = 1;
            _tableLayoutPanelInstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelInstruction.Controls.Add(_xmlLabelInstructionText, 0, 0);
            _tableLayoutPanelInstruction.Dock = DockStyle.Fill;
            _tableLayoutPanelInstruction.Location = new System.Drawing.Point(22, 38);
            _tableLayoutPanelInstruction.Margin = new Padding(6, 0, 6, 0);
            _tableLayoutPanelInstruction.Name = "_tableLayoutPanelInstruction";
            _tableLayoutPanelInstruction.Padding = new Padding(3, 5, 0, 5);
            _tableLayoutPanelInstruction.RowCount = 1;
            _tableLayoutPanelInstruction.RowStyles.Add(new RowStyle());
            _tableLayoutPanelInstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            _tableLayoutPanelInstruction.Size = new System.Drawing.Size(656, 26);
            _tableLayoutPanelInstruction.TabIndex = 3;
            //
            // _xmlLabelInstructionText
            //
            _xmlLabelInstructionText.AutoSize = true;
            _xmlLabelInstructionText.Location = new System.Drawing.Point(6, 5);
            _xmlLabelInstructionText.Margin = new Padding(3, 0, 0, 0);
            _xmlLabelInstructionText.MultiLineEnabled = true;
            _xmlLabelInstructionText.Name = "_xmlLabelInstructionText";
            _xmlLabelInstructionText.Size = new System.Drawing.Size(650, 16);
            _xmlLabelInstructionText.TabIndex = 0;
            _xmlLabelInstructionText.TabStop = false;
            _xmlLabelInstructionText.Text = "xmlLabel1";
            _xmlLabelInstructionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            //
            // _tableLayoutPanelMachines
            //
            _tableLayoutPanelMachines.AutoScroll = true;
            _tableLayoutPanelMachines.BackColor = System.Drawing.Color.FromArgb(251, 251, 250);
            _tableLayoutPanelMachines.ColumnCount = 1;
            _tableLayoutPanelMachines.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelMachines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelMachines.Dock = DockStyle.Fill;
            _tableLayoutPanelMachines.Location = new System.Drawing.Point(22, 79);
            _tableLayoutPanelMachines.Margin = new Padding(6, 15, 6, 0);
            _tableLayoutPanelMachines.Name = "_tableLayoutPanelMachines";
            _tableLayoutPanelMachines.Padding = new Padding(0, 0, 15, 0);
            _tableLayoutPanelMachines.RowCount = 1;
            _tableLayoutPanelMachines.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMachines.RowStyles.Add(new RowStyle(SizeType.Absolute, 254F));
            _tableLayoutPanelMachines.Size = new System.Drawing.Size(656, 254);
            _tableLayoutPanelMachines.TabIndex = 8;
            //
            // _tableLayoutPanelButtons
            // 
            _tableLayoutPanelButtons.AutoSize = true;
            _tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelButtons.ColumnCount = 3;
            _tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelButtons.Controls.Add(_roundedButtonOk, 1, 0);
            _tableLayoutPanelButtons.Controls.Add(_roundedButtonCancel, 2, 0);
            _tableLayoutPanelButtons.Dock = DockStyle.Fill;
            _tableLayoutPanelButtons.Location = new System.Drawing.Point(16, 348);
            _tableLayoutPanelButtons.Margin = new Padding(0, 15, 5, 0);
            _tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            _tableLayoutPanelButtons.RowCount = 1;
            _tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            _tableLayoutPanelButtons.Size = new System.Drawing.Size(663, 28);
            _tableLayoutPanelButtons.TabIndex = 9;
            // 
            // _roundedButtonOk
            // 
            _roundedButtonOk.AutoSize = true;
            _roundedButtonOk.Location = new System.Drawing.Point(498, 0);
            _roundedButtonOk.Margin = new Padding(0);
            _roundedButtonOk.MinimumSize = new System.Drawing.Size(80, 28);
            _roundedButtonOk.Name = "_roundedButtonOk";
            _roundedButtonOk.Size = new System.Drawing.Size(80, 28);
            _roundedButtonOk.TabIndex = 0;
            _roundedButtonOk.Text = "Ok";
            // 
            // _roundedButtonCancel
            // 
            _roundedButtonCancel.AutoSize = true;
            _roundedButtonCancel.Location = new System.Drawing.Point(583, 0);
            _roundedButtonCancel.Margin = new Padding(5, 0, 0, 0);
            _roundedButtonCancel.MinimumSize = new System.Drawing.Size(80, 28);
            _roundedButtonCancel.Name = "_roundedButtonCancel";
            _roundedButtonCancel.Size = new System.Drawing.Size(80, 28);
            _roundedButtonCancel.TabIndex = 1;
            _roundedButtonCancel.Text = "Cancel";
            //
            // ActivatePeldeRelGroupView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanel);
            DoubleBuffered = true;
            Name = "ActivatePeldeRelGroupView";
            Size = new System.Drawing.Size(700, 400);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _tableLayoutPanelInstruction.ResumeLayout(false);
            _tableLayoutPanelInstruction.PerformLayout();
            _tableLayoutPanelButtons.ResumeLayout(false);
            _tableLayoutPanelButtons.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
