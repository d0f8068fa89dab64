// The export wizard's own copy of 028's ListMicropartView.Designer.cs (the export wizard has no file of it; each wizard builds its own).
using System.Windows.Forms;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ListMicropart
{
  /// <summary>
  /// ListMicropartView.Designer.
  /// </summary>
  partial class ListMicropartView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// WindowSmartPartInfo.
    /// </summary>
    private WindowSmartPartInfo _windowSmartPartInfo;

    /// <summary>
    /// TableLayoutPanel.
    /// </summary>
    private TableLayoutPanel _tableLayoutPanel;

    /// <summary>
    /// TableLayoutPanelInstruction.
    /// </summary>
    private TableLayoutPanel _tableLayoutPanelInstruction;

    /// <summary>
    /// TableLayoutPanelAction.
    /// </summary>
    private TableLayoutPanel _tableLayoutPanelAction;

    /// <summary>
    /// TableLayoutPanelInstructionBottom.
    /// </summary>
    private TableLayoutPanel _tableLayoutPanelInstructionBottom;

    /// <summary>
    /// Headline.
    /// </summary>
    private Headline2 _headline;

    /// <summary>
    /// XmlLabelTopHint.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTopHint;

    /// <summary>
    /// ExtendedGrid.
    /// </summary>
    private ExtendedGrid _extendedGrid;

    /// <summary>
    /// XmlLabelInstruction.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelInstructionText;

    /// <summary>
    /// ExtendedLinkLabelInstruction.
    /// </summary>
    private ExtendedLinkLabel _extendedLinkLabelInstruction;

    /// <summary>
    /// RoundedButtonFlowControlRight.
    /// </summary>
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.RoundedButtonFlowControl
      _roundedButtonFlowControlRight;

    /// <summary>
    /// ExtendedComboBoxAction.
    /// </summary>
    private ExtendedComboBox _extendedComboBoxAction;

    /// <summary>
    /// XmlLabelBottomText.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelBottomText;

    /// <summary>
    /// XmlLabelInstruction.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelInstructionTextBottom;

    /// <summary>
    /// RoundedButtonInstruction1.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonInstruction1;

    /// <summary>
    /// RoundedButtonInstruction2.
    /// </summary>
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonInstruction2;

    /// <summary>
    /// InitializeComponent.
    /// </summary>
    private void InitializeComponent()
    {
      this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._headline = new Torderel.Framework.Windows.Controls.Headline2();
      this._xmlLabelTopHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._tableLayoutPanelInstruction = new System.Windows.Forms.TableLayoutPanel();
      this._xmlLabelInstructionText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._extendedLinkLabelInstruction = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
      this._extendedGrid = new Torderel.Framework.Windows.Controls.ExtendedGrid();
      this._tableLayoutPanelAction = new System.Windows.Forms.TableLayoutPanel();
      this._extendedComboBoxAction = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
      this._xmlLabelBottomText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._tableLayoutPanelInstructionBottom = new System.Windows.Forms.TableLayoutPanel();
      this._xmlLabelInstructionTextBottom = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._roundedButtonInstruction2 = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
      this._roundedButtonInstruction1 = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
      this._roundedButtonFlowControlRight =
        new PeldeRel.Migration.Wizard.Base.Presentation.Common.RoundedButtonFlowControl();
      this._tableLayoutPanel.SuspendLayout();
      this._tableLayoutPanelInstruction.SuspendLayout();
      this._tableLayoutPanelAction.SuspendLayout();
      this._tableLayoutPanelInstructionBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // _windowSmartPartInfo
      // 
      this._windowSmartPartInfo.AcceptButton = null;
      this._windowSmartPartInfo.CancelButton = null;
      this._windowSmartPartInfo.Description = "";
      this._windowSmartPartInfo.MinimizeBox = false;
      this._windowSmartPartInfo.MinimumSize = new System.Drawing.Size(850, 440);
      this._windowSmartPartInfo.Modal = true;
      this._windowSmartPartInfo.ShowIcon = false;
      this._windowSmartPartInfo.ShowInTaskbar = false;
      this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this._windowSmartPartInfo.Title = "Title";
      // 
      // _tableLayoutPanel
      // 
      this._tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanel.ColumnCount = 1;
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Controls.Add(this._headline, 0, 0);
      this._tableLayoutPanel.Controls.Add(this._xmlLabelTopHint, 0, 1);
      this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelInstruction, 0, 2);
      this._tableLayoutPanel.Controls.Add(this._extendedGrid, 0, 3);
      this._tableLayoutPanel.Controls.Add(this._roundedButtonFlowControlRight, 0, 7);
      this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelAction, 0, 4);
      this._tableLayoutPanel.Controls.Add(this._xmlLabelBottomText, 0, 5);
      this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelInstructionBottom, 0, 6);
      this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      this._tableLayoutPanel.Padding = new System.Windows.Forms.Padding(16, 15, 16, 15);
      this._tableLayoutPanel.RowCount = 8;
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.Size = new System.Drawing.Size(700, 450);
      this._tableLayoutPanel.TabIndex = 0;
      // 
      // _headline
      // 
      this._headline.AutoSize = true;
      this._headline.Location = new System.Drawing.Point(16, 15);
      this._headline.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      this._headline.Name = "_headline";
      this._headline.OwnerWorkItem = null;
      this._headline.Size = new System.Drawing.Size(58, 13);
      this._headline.TabIndex = 0;
      this._headline.Text = "Überschrift";
      // 
      // _xmlLabelTopHint
      // 
      this._xmlLabelTopHint.AutoSize = true;
      this._xmlLabelTopHint.Dock = System.Windows.Forms.DockStyle.Fill;
      this._xmlLabelTopHint.Location = new System.Drawing.Point(16, 38);
      this._xmlLabelTopHint.Margin = new System.Windows.Forms.Padding(0);
      this._xmlLabelTopHint.MultiLineEnabled = true;
      this._xmlLabelTopHint.Name = "_xmlLabelTopHint";
      this._xmlLabelTopHint.Padding = new System.Windows.Forms.Padding(8, 0, 0, 6);
      this._xmlLabelTopHint.Size = new System.Drawing.Size(668, 22);
      this._xmlLabelTopHint.TabIndex = 1;
      this._xmlLabelTopHint.TabStop = false;
      this._xmlLabelTopHint.Text = "Text";
      this._xmlLabelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _tableLayoutPanelInstruction
      // 
      this._tableLayoutPanelInstruction.AutoSize = true;
      this._tableLayoutPanelInstruction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelInstruction.BackColor = System.Drawing.Color.White;
      this._tableLayoutPanelInstruction.ColumnCount = 1;
      this._tableLayoutPanelInstruction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelInstruction.Controls.Add(this._xmlLabelInstructionText, 0, 0);
      this._tableLayoutPanelInstruction.Controls.Add(this._extendedLinkLabelInstruction, 0, 1);
      this._tableLayoutPanelInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelInstruction.Location = new System.Drawing.Point(24, 60);
      this._tableLayoutPanelInstruction.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
      this._tableLayoutPanelInstruction.Name = "_tableLayoutPanelInstruction";
      this._tableLayoutPanelInstruction.Padding = new System.Windows.Forms.Padding(3, 5, 0, 5);
      this._tableLayoutPanelInstruction.RowCount = 2;
      this._tableLayoutPanelInstruction.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelInstruction.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelInstruction.Size = new System.Drawing.Size(652, 39);
      this._tableLayoutPanelInstruction.TabIndex = 3;
      // 
      // _xmlLabelInstructionText
      // 
      this._xmlLabelInstructionText.AutoSize = true;
      this._xmlLabelInstructionText.Location = new System.Drawing.Point(6, 5);
      this._xmlLabelInstructionText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this._xmlLabelInstructionText.MultiLineEnabled = true;
      this._xmlLabelInstructionText.Name = "_xmlLabelInstructionText";
      this._xmlLabelInstructionText.Size = new System.Drawing.Size(646, 16);
      this._xmlLabelInstructionText.TabIndex = 0;
      this._xmlLabelInstructionText.TabStop = false;
      this._xmlLabelInstructionText.Text = "xmlLabel1";
      this._xmlLabelInstructionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _extendedLinkLabelInstruction
      // 
      this._extendedLinkLabelInstruction.HintContent = null;
      this._extendedLinkLabelInstruction.Location = new System.Drawing.Point(3, 21);
      this._extendedLinkLabelInstruction.Margin = new System.Windows.Forms.Padding(0);
      this._extendedLinkLabelInstruction.Name = "_extendedLinkLabelInstruction";
      this._extendedLinkLabelInstruction.Size = new System.Drawing.Size(98, 13);
      this._extendedLinkLabelInstruction.TabIndex = 1;
      this._extendedLinkLabelInstruction.TextContent = "ExtendedLinkLabel";
      this._extendedLinkLabelInstruction.TextContentFont = new System.Drawing.Font("Microsoft Sans Serif",
        8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      // 
      // _extendedGrid
      // 
      this._extendedGrid.ActiveCell = null;
      this._extendedGrid.ActiveRow = null;
      this._extendedGrid.AlphaNumericComparisonMode = AlphaNumericComparisonMode.NumbersPreferred;
      this._extendedGrid.AutoSize = true;
      this._extendedGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._extendedGrid.BodyContextMenuKey = null;
      this._extendedGrid.CalcFrequency = CalcFrequency.RecalcAlways;
      this._extendedGrid.CommandBarHost = null;
      this._extendedGrid.DefaultSettings = null;
      this._extendedGrid.DefaultSettingsContextKey = null;
      this._extendedGrid.DeferredCalculationsEnabled = false;
      this._extendedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this._extendedGrid.GotoSearchStrategy = null;
      this._extendedGrid.GridSettingsChanged = false;
      this._extendedGrid.GroupByRowContextMenuKey = null;
      this._extendedGrid.HeaderContextMenuKey = null;
      this._extendedGrid.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
      this._extendedGrid.Key = null;
      this._extendedGrid.Location = new System.Drawing.Point(24, 119);
      this._extendedGrid.Margin = new System.Windows.Forms.Padding(8, 20, 8, 0);
      this._extendedGrid.MultiSelect = true;
      this._extendedGrid.Name = "_extendedGrid";
      this._extendedGrid.NoDataPrompt = "Keine Daten vorhanden";
      this._extendedGrid.OwnerWorkItem = null;
      this._extendedGrid.PrintTorderelIcon = false;
      this._extendedGrid.PrintFooter = false;
      this._extendedGrid.PrintHeader = false;
      this._extendedGrid.PrintOrientationLandscape = false;
      this._extendedGrid.ResetColumnCaption = true;
      this._extendedGrid.SelectedValue = null;
      this._extendedGrid.SimpleSearchProvider = null;
      this._extendedGrid.Size = new System.Drawing.Size(652, 173);
      this._extendedGrid.TabIndex = 2;
      this._extendedGrid.UniversalLayoutGridSettings = null;
      this._extendedGrid.UniversalLayoutGridSettingsContext = null;
      this._extendedGrid.UseCalcManager = false;
      this._extendedGrid.UseDefaultColors = true;
      this._extendedGrid.ValueMember = null;
      // 
      // _tableLayoutPanelAction
      // 
      this._tableLayoutPanelAction.AutoSize = true;
      this._tableLayoutPanelAction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelAction.BackColor = System.Drawing.Color.FromArgb(228, 227, 226);
      this._tableLayoutPanelAction.ColumnCount = 1;
      this._tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._tableLayoutPanelAction.Controls.Add(this._extendedComboBoxAction, 0, 0);
      this._tableLayoutPanelAction.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelAction.Location = new System.Drawing.Point(24, 292);
      this._tableLayoutPanelAction.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
      this._tableLayoutPanelAction.Name = "_tableLayoutPanelAction";
      this._tableLayoutPanelAction.Padding = new System.Windows.Forms.Padding(5);
      this._tableLayoutPanelAction.RowCount = 1;
      this._tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelAction.Size = new System.Drawing.Size(652, 39);
      this._tableLayoutPanelAction.TabIndex = 5;
      // 
      // _extendedComboBoxAction
      // 
      this._extendedComboBoxAction.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this._extendedComboBoxAction.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
      this._extendedComboBoxAction.CaptionWidth = 46;
      this._extendedComboBoxAction.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this._extendedComboBoxAction.Location = new System.Drawing.Point(8, 8);
      this._extendedComboBoxAction.Name = "_extendedComboBoxAction";
      this._extendedComboBoxAction.Size = new System.Drawing.Size(300, 23);
      this._extendedComboBoxAction.TabIndex = 0;
      // 
      // _xmlLabelBottomText
      // 
      this._xmlLabelBottomText.AutoSize = true;
      this._xmlLabelBottomText.Location = new System.Drawing.Point(34, 341);
      this._xmlLabelBottomText.Margin = new System.Windows.Forms.Padding(18, 10, 0, 0);
      this._xmlLabelBottomText.MultiLineEnabled = true;
      this._xmlLabelBottomText.Name = "_xmlLabelBottomText";
      this._xmlLabelBottomText.Size = new System.Drawing.Size(650, 16);
      this._xmlLabelBottomText.TabIndex = 6;
      this._xmlLabelBottomText.TabStop = false;
      this._xmlLabelBottomText.Text = "xmlLabel1";
      this._xmlLabelBottomText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _tableLayoutPanelInstructionBottom
      // 
      this._tableLayoutPanelInstructionBottom.AutoSize = true;
      this._tableLayoutPanelInstructionBottom.ColumnCount = 2;
      this._tableLayoutPanelInstructionBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelInstructionBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelInstructionBottom.Controls.Add(this._xmlLabelInstructionTextBottom, 0, 0);
      this._tableLayoutPanelInstructionBottom.Controls.Add(this._roundedButtonInstruction2, 1, 1);
      this._tableLayoutPanelInstructionBottom.Controls.Add(this._roundedButtonInstruction1, 0, 1);
      this._tableLayoutPanelInstructionBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelInstructionBottom.Location = new System.Drawing.Point(19, 367);
      this._tableLayoutPanelInstructionBottom.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
      this._tableLayoutPanelInstructionBottom.Name = "_tableLayoutPanelInstructionBottom";
      this._tableLayoutPanelInstructionBottom.Padding = new System.Windows.Forms.Padding(5);
      this._tableLayoutPanelInstructionBottom.RowCount = 2;
      this._tableLayoutPanelInstructionBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelInstructionBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelInstructionBottom.Size = new System.Drawing.Size(662, 63);
      this._tableLayoutPanelInstructionBottom.TabIndex = 7;
      // 
      // _xmlLabelInstructionTextBottom
      // 
      this._xmlLabelInstructionTextBottom.AutoSize = true;
      this._tableLayoutPanelInstructionBottom.SetColumnSpan(this._xmlLabelInstructionTextBottom, 2);
      this._xmlLabelInstructionTextBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      this._xmlLabelInstructionTextBottom.Location = new System.Drawing.Point(8, 8);
      this._xmlLabelInstructionTextBottom.MultiLineEnabled = true;
      this._xmlLabelInstructionTextBottom.Name = "_xmlLabelInstructionTextBottom";
      this._xmlLabelInstructionTextBottom.Size = new System.Drawing.Size(646, 16);
      this._xmlLabelInstructionTextBottom.TabIndex = 1;
      this._xmlLabelInstructionTextBottom.TabStop = false;
      this._xmlLabelInstructionTextBottom.Text = "xmlLabelInstructionBottom";
      this._xmlLabelInstructionTextBottom.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _roundedButtonInstruction2
      // 
      this._roundedButtonInstruction2.AutoSize = true;
      this._roundedButtonInstruction2.Location = new System.Drawing.Point(116, 30);
      this._roundedButtonInstruction2.MinimumSize = new System.Drawing.Size(102, 25);
      this._roundedButtonInstruction2.Name = "_roundedButtonInstruction2";
      this._roundedButtonInstruction2.Size = new System.Drawing.Size(102, 25);
      this._roundedButtonInstruction2.TabIndex = 2;
      this._roundedButtonInstruction2.Text = "roundedButton";
      // 
      // _roundedButtonInstruction1
      // 
      this._roundedButtonInstruction1.AutoSize = true;
      this._roundedButtonInstruction1.Location = new System.Drawing.Point(8, 30);
      this._roundedButtonInstruction1.MinimumSize = new System.Drawing.Size(102, 25);
      this._roundedButtonInstruction1.Name = "_roundedButtonInstruction1";
      this._roundedButtonInstruction1.Size = new System.Drawing.Size(102, 25);
      this._roundedButtonInstruction1.TabIndex = 0;
      this._roundedButtonInstruction1.Text = "roundedButton";
      // 
      // _roundedButtonFlowControlRight
      // 
      this._roundedButtonFlowControlRight.AutoSize = true;
      this._roundedButtonFlowControlRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._roundedButtonFlowControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this._roundedButtonFlowControlRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this._roundedButtonFlowControlRight.Location = new System.Drawing.Point(16, 435);
      this._roundedButtonFlowControlRight.Margin = new System.Windows.Forms.Padding(0, 5, 4, 0);
      this._roundedButtonFlowControlRight.Name = "_roundedButtonFlowControlRight";
      this._roundedButtonFlowControlRight.Size = new System.Drawing.Size(664, 1);
      this._roundedButtonFlowControlRight.TabIndex = 4;
      // 
      // ListMicropartView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(243, 242, 239);
      this.Controls.Add(this._tableLayoutPanel);
      this.Name = "ListMicropartView";
      this.Size = new System.Drawing.Size(700, 450);
      this._tableLayoutPanel.ResumeLayout(false);
      this._tableLayoutPanel.PerformLayout();
      this._tableLayoutPanelInstruction.ResumeLayout(false);
      this._tableLayoutPanelInstruction.PerformLayout();
      this._tableLayoutPanelAction.ResumeLayout(false);
      this._tableLayoutPanelInstructionBottom.ResumeLayout(false);
      this._tableLayoutPanelInstructionBottom.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
