namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
  partial class MultiIndexBrowseItemPresenter
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      multiIndexBrowseBackgroundTableLayoutPanel = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
      labelBrowsePresenterComboBox = new Torderel.Framework.Windows.Controls.ExtendedLabel();
      comboBoxBrowsePresenter = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
      buttonCallBrowsing = new System.Windows.Forms.Button();
      buttonClearSelection = new System.Windows.Forms.Button();
      multiIndexBrowseBackgroundTableLayoutPanel.SuspendLayout();
      SuspendLayout();
      // 
      // multiIndexBrowseBackgroundTableLayoutPanel
      // 
      multiIndexBrowseBackgroundTableLayoutPanel.AutoSize = true;
      multiIndexBrowseBackgroundTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnCount = 6;
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      multiIndexBrowseBackgroundTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      multiIndexBrowseBackgroundTableLayoutPanel.Controls.Add(labelBrowsePresenterComboBox, 1, 0);
      multiIndexBrowseBackgroundTableLayoutPanel.Controls.Add(comboBoxBrowsePresenter, 1, 1);
      multiIndexBrowseBackgroundTableLayoutPanel.Controls.Add(buttonCallBrowsing, 3, 1);
      multiIndexBrowseBackgroundTableLayoutPanel.Controls.Add(buttonClearSelection, 5, 1);
      multiIndexBrowseBackgroundTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      multiIndexBrowseBackgroundTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      multiIndexBrowseBackgroundTableLayoutPanel.Name = "multiIndexBrowseBackgroundTableLayoutPanel";
      multiIndexBrowseBackgroundTableLayoutPanel.RowCount = 2;
      multiIndexBrowseBackgroundTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      multiIndexBrowseBackgroundTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      multiIndexBrowseBackgroundTableLayoutPanel.Size = new System.Drawing.Size(250, 46);
      multiIndexBrowseBackgroundTableLayoutPanel.TabIndex = 0;
      // 
      // labelBrowsePresenterComboBox
      // 
      labelBrowsePresenterComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
      labelBrowsePresenterComboBox.ForeColor = System.Drawing.Color.FromArgb(15, 15, 15);
      labelBrowsePresenterComboBox.Location = new System.Drawing.Point(5, 3);
      labelBrowsePresenterComboBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      labelBrowsePresenterComboBox.Name = "labelBrowsePresenterComboBox";
      labelBrowsePresenterComboBox.Size = new System.Drawing.Size(175, 17);
      labelBrowsePresenterComboBox.TabIndex = 1;
      labelBrowsePresenterComboBox.Text = "Feldwert";
      // 
      // comboBoxBrowsePresenter
      // 
      comboBoxBrowsePresenter.DisplayMember = null;
      comboBoxBrowsePresenter.Dock = System.Windows.Forms.DockStyle.Fill;
      comboBoxBrowsePresenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      comboBoxBrowsePresenter.Location = new System.Drawing.Point(5, 23);
      comboBoxBrowsePresenter.Margin = new System.Windows.Forms.Padding(0);
      comboBoxBrowsePresenter.MinimumSize = new System.Drawing.Size(50, 21);
      comboBoxBrowsePresenter.Name = "comboBoxBrowsePresenter";
      comboBoxBrowsePresenter.OwnerWorkItem = null;
      comboBoxBrowsePresenter.SelectedItem = null;
      comboBoxBrowsePresenter.SelectedRow = null;
      comboBoxBrowsePresenter.SelectedValue = null;
      comboBoxBrowsePresenter.Size = new System.Drawing.Size(175, 21);
      comboBoxBrowsePresenter.TabIndex = 0;
      comboBoxBrowsePresenter.ValueMember = null;
      comboBoxBrowsePresenter.SelectedItemChanged += comboBoxBrowsePresenter_SelectedItemChanged;
      // 
      // buttonCallBrowsing
      // 
      buttonCallBrowsing.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      buttonCallBrowsing.Location = new System.Drawing.Point(185, 23);
      buttonCallBrowsing.Margin = new System.Windows.Forms.Padding(0);
      buttonCallBrowsing.Name = "buttonCallBrowsing";
      buttonCallBrowsing.Size = new System.Drawing.Size(30, 23);
      buttonCallBrowsing.TabIndex = 2;
      buttonCallBrowsing.UseVisualStyleBackColor = true;
      buttonCallBrowsing.Click += OnStartBrowsingClicked;
      // 
      // buttonClearSelection
      // 
      buttonClearSelection.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      buttonClearSelection.Location = new System.Drawing.Point(220, 23);
      buttonClearSelection.Margin = new System.Windows.Forms.Padding(0);
      buttonClearSelection.Name = "buttonClearSelection";
      buttonClearSelection.Size = new System.Drawing.Size(30, 23);
      buttonClearSelection.TabIndex = 3;
      buttonClearSelection.UseVisualStyleBackColor = true;
      buttonClearSelection.Click += OnButtonClearItemsClicked;
      // 
      // MultiIndexBrowseItemPresenter
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(multiIndexBrowseBackgroundTableLayoutPanel);
      Name = "MultiIndexBrowseItemPresenter";
      Size = new System.Drawing.Size(250, 46);
      multiIndexBrowseBackgroundTableLayoutPanel.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion

    private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel multiIndexBrowseBackgroundTableLayoutPanel;
    private Torderel.Framework.Windows.Controls.ExtendedLabel labelBrowsePresenterComboBox;
    private Framework.Windows.Controls.ExtendedGridComboBox comboBoxBrowsePresenter;
    private System.Windows.Forms.Button buttonCallBrowsing;
    private System.Windows.Forms.Button buttonClearSelection;
  }
}
