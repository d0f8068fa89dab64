/*
 * Shows a centred image above a single-line label, both bound to the controller's WaitingViewModel
 * once the control loads.
 */
using System;
using System.Windows.Forms;

using PeldeRel.Migration.Wizard.Base.Presentation.Waiting.ViewModels;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Waiting;

/// <summary>
/// View of waiting.
/// </summary>
[SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.WaitingView")]
public partial class WaitingView : UserControl
{
    /// <summary>
    /// The controller relative to the view.
    /// </summary>
    [CreateNew] 
    public WaitingController Controller { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="WaitingView"/> class.
    /// </summary>
    public WaitingView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Raises the load event.
    /// </summary>
    /// <param name="e">The event information.</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Controller is dereferenced here, so it must be assigned before the control loads.
        SetBindings();
    }

    private void SetBindings()
    {
        // Both bindings use the same view model instance, which the controller's getter creates on
        // first access here if no configuration has arrived yet.
        _xmlLabelWaitingText.DataBindings.Add(nameof(_xmlLabelWaitingText.Text), Controller.WaitingViewModel, nameof(WaitingViewModel.WaitingText));
        _pictureBoxWaitingImage.DataBindings.Add(nameof(_pictureBoxWaitingImage.Image), Controller.WaitingViewModel, nameof(WaitingViewModel.WaitingImage), true);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        _tableLayoutPanelOuter = new TableLayoutPanel();
        _pictureBoxWaitingImage = new PictureBox();
        _xmlLabelWaitingText = new HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
        _tableLayoutPanelOuter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_pictureBoxWaitingImage).BeginInit();
        SuspendLayout();
        // 
        // _tableLayoutPanelOuter
        // 
        _tableLayoutPanelOuter.ColumnCount = 1;
        _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        _tableLayoutPanelOuter.Controls.Add(_pictureBoxWaitingImage, 0, 1);
        _tableLayoutPanelOuter.Controls.Add(_xmlLabelWaitingText, 0, 2);
        _tableLayoutPanelOuter.Dock = DockStyle.Fill;
        _tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
        _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
        _tableLayoutPanelOuter.RowCount = 4;
        _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
        _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
        _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        _tableLayoutPanelOuter.Size = new System.Drawing.Size(332, 128);
        _tableLayoutPanelOuter.TabIndex = 0;
        // 
        // _pictureBoxWaitingImage
        // 
        _pictureBoxWaitingImage.Anchor = AnchorStyles.None;
        _pictureBoxWaitingImage.Location = new System.Drawing.Point(150, 34);
        _pictureBoxWaitingImage.Name = "_pictureBoxWaitingImage";
        _pictureBoxWaitingImage.Size = new System.Drawing.Size(32, 32);
        _pictureBoxWaitingImage.TabIndex = 0;
        _pictureBoxWaitingImage.TabStop = false;
        // 
        // _xmlLabelWaitingText
        // 
        _xmlLabelWaitingText.Anchor = AnchorStyles.None;
        _xmlLabelWaitingText.AutoSize = true;
        _xmlLabelWaitingText.Location = new System.Drawing.Point(131, 77);
        _xmlLabelWaitingText.Margin = new Padding(3, 8, 3, 3);
        _xmlLabelWaitingText.MultiLineEnabled = false;
        _xmlLabelWaitingText.Name = "_xmlLabelWaitingText";
        _xmlLabelWaitingText.Size = new System.Drawing.Size(70, 16);
        _xmlLabelWaitingText.TabIndex = 1;
        _xmlLabelWaitingText.TabStop = false;
        _xmlLabelWaitingText.Text = "Initialisierung...";
        _xmlLabelWaitingText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
        // 
        // WaitingView
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_tableLayoutPanelOuter);
        Name = "WaitingView";
        Size = new System.Drawing.Size(332, 128);
        _tableLayoutPanelOuter.ResumeLayout(false);
        _tableLayoutPanelOuter.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_pictureBoxWaitingImage).EndInit();
        ResumeLayout(false);
    }

    #endregion Designer

    #region Member definitions (designer)

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Four rows: the outer two take 50 percent each and the middle two size to the image and the
    /// label, which centres both vertically in the control.
    /// </summary>
    private TableLayoutPanel _tableLayoutPanelOuter;
    private PictureBox _pictureBoxWaitingImage;
    private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelWaitingText;

    #endregion
}
