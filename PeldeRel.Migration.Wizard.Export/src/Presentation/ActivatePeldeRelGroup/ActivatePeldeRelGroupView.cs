/*
 * Declares the dialog's controls and builds its layout. A single-column outer table stacks the
 * headline, the white instruction panel, the machine table and the button row. The machine table's
 * row takes all remaining height.
 */
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup
{
    public partial class ActivatePeldeRelGroupView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel _tableLayoutPanel;
        private Headline2 _headline;
        private TableLayoutPanel _tableLayoutPanelInstruction;
        private XmlLabel _xmlLabelInstructionText;
        /// <summary>
        /// Left empty here and filled at runtime by the binding-list connector, one entry control
        /// per machine state. AutoScroll lets a long list scroll.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanelMachines;
        private TableLayoutPanel _tableLayoutPanelButtons;
        private RoundedButton _roundedButtonOk;
        private RoundedButton _roundedButtonCancel;

        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._headline = new Torderel.Framework.Windows.Controls.Headline2();
            this._tableLayoutPanelInstruction = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelInstructionText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelMachines = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this._roundedButtonOk = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._roundedButtonCancel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._tableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelInstruction.SuspendLayout();
            this._tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._headline, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelInstruction, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelMachines, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelButtons, 0, 3);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(16, 15, 16, 24);
            this._tableLayoutPanel.RowCount = 4;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(700, 400);
            this._tableLayoutPanel.TabIndex = 1;
            this._headline.AutoSize = true;
            this._headline.Location = new System.Drawing.Point(16, 15);
            this._headline.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._headline.Name = "_headline";
            this._headline.OwnerWorkItem = null;
            this._headline.Size = new System.Drawing.Size(58, 13);
            this._headline.TabIndex = 0;
            this._headline.Text = "Überschrift";
            this._tableLayoutPanelInstruction.AutoSize = true;
            this._tableLayoutPanelInstruction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelInstruction.BackColor = System.Drawing.Color.White;
            this._tableLayoutPanelInstruction.ColumnCount = 1;
            this._tableLayoutPanelInstruction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelInstruction.Controls.Add(this._xmlLabelInstructionText, 0, 0);
            this._tableLayoutPanelInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelInstruction.Location = new System.Drawing.Point(22, 38);
            this._tableLayoutPanelInstruction.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this._tableLayoutPanelInstruction.Name = "_tableLayoutPanelInstruction";
            this._tableLayoutPanelInstruction.Padding = new System.Windows.Forms.Padding(3, 5, 0, 5);
            this._tableLayoutPanelInstruction.RowCount = 1;
            this._tableLayoutPanelInstruction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this._tableLayoutPanelInstruction.Size = new System.Drawing.Size(656, 26);
            this._tableLayoutPanelInstruction.TabIndex = 3;
            this._xmlLabelInstructionText.AutoSize = true;
            this._xmlLabelInstructionText.Location = new System.Drawing.Point(6, 5);
            this._xmlLabelInstructionText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this._xmlLabelInstructionText.MultiLineEnabled = true;
            this._xmlLabelInstructionText.Name = "_xmlLabelInstructionText";
            this._xmlLabelInstructionText.Size = new System.Drawing.Size(650, 16);
            this._xmlLabelInstructionText.TabIndex = 0;
            this._xmlLabelInstructionText.TabStop = false;
            this._xmlLabelInstructionText.Text = "xmlLabel1";
            this._xmlLabelInstructionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this._tableLayoutPanelMachines.AutoScroll = true;
            this._tableLayoutPanelMachines.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelMachines.ColumnCount = 1;
            this._tableLayoutPanelMachines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelMachines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelMachines.Location = new System.Drawing.Point(22, 79);
            this._tableLayoutPanelMachines.Margin = new System.Windows.Forms.Padding(6, 15, 6, 0);
            this._tableLayoutPanelMachines.Name = "_tableLayoutPanelMachines";
            this._tableLayoutPanelMachines.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this._tableLayoutPanelMachines.RowCount = 1;
            this._tableLayoutPanelMachines.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelMachines.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 254F));
            this._tableLayoutPanelMachines.Size = new System.Drawing.Size(656, 254);
            this._tableLayoutPanelMachines.TabIndex = 8;
            this._tableLayoutPanelButtons.AutoSize = true;
            this._tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelButtons.ColumnCount = 3;
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonOk, 1, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonCancel, 2, 0);
            this._tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelButtons.Location = new System.Drawing.Point(16, 348);
            this._tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0, 15, 5, 0);
            this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            this._tableLayoutPanelButtons.RowCount = 1;
            this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelButtons.Size = new System.Drawing.Size(663, 28);
            this._tableLayoutPanelButtons.TabIndex = 9;
            this._roundedButtonOk.AutoSize = true;
            this._roundedButtonOk.Location = new System.Drawing.Point(498, 0);
            this._roundedButtonOk.Margin = new System.Windows.Forms.Padding(0);
            this._roundedButtonOk.MinimumSize = new System.Drawing.Size(80, 28);
            this._roundedButtonOk.Name = "_roundedButtonOk";
            this._roundedButtonOk.Size = new System.Drawing.Size(80, 28);
            this._roundedButtonOk.TabIndex = 0;
            this._roundedButtonOk.Text = "Ok";
            this._roundedButtonCancel.AutoSize = true;
            this._roundedButtonCancel.Location = new System.Drawing.Point(583, 0);
            this._roundedButtonCancel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this._roundedButtonCancel.MinimumSize = new System.Drawing.Size(80, 28);
            this._roundedButtonCancel.Name = "_roundedButtonCancel";
            this._roundedButtonCancel.Size = new System.Drawing.Size(80, 28);
            this._roundedButtonCancel.TabIndex = 1;
            this._roundedButtonCancel.Text = "Cancel";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "ActivatePeldeRelGroupView";
            this.Size = new System.Drawing.Size(700, 400);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._tableLayoutPanelInstruction.ResumeLayout(false);
            this._tableLayoutPanelInstruction.PerformLayout();
            this._tableLayoutPanelButtons.ResumeLayout(false);
            this._tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
