/*
 * Builds the access-protection page as a user control. Every caption, check state, enabled flag,
 * visibility and image comes from Controller.AccessProtectionViewModel through Windows Forms data
 * bindings, and clicks and check changes go to handlers on the same Controller. The constructor
 * only prepares painting and layout. Bindings and handlers are attached in OnLoad, so Controller
 * must be assigned before the control is loaded. Dispose detaches the handlers again, and layout
 * stays suspended from the constructor until the end of OnLoad, so the page lays out after the
 * bindings are in place.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection
{
  /// <summary>
  /// Represents the general content of the View Access Protection in the Export Migration Wizard.
  /// </summary>
  [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView")]
#pragma warning disable CA1001 // Types that own disposable fields should be disposable
  public partial class AccessProtectionView : UserControl
#pragma warning restore CA1001 // Types that own disposable fields should be disposable
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="AccessProtectionView"/> class.
    /// </summary>
    public AccessProtectionView()
    {
      // Suspended here and resumed only at the end of OnLoad, so no layout pass runs while the
      // designer code, the helper methods below and the first binding values change sizes,
      // paddings, fonts and visibility.
      SuspendLayout();

      // Paint styles are set before any child control exists, and UpdateStyles inside
      // PreventFlicker applies them to this control's window.
      PreventFlicker();

      // Must run before the three calls below, because they read fields that InitializeComponent
      // creates and that are null until then.
      InitializeComponent();

      SetPaddings();
      // Passes the outer table, the root container of every other panel on the page.
      SetFontSize();
      ConfigureBackColors();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Controller.
    /// </summary>
    [CreateNew]
    public AccessProtectionController Controller { get; set; }

    #endregion Properties

    #region Methods

    #region OnLoad

    /// <summary>
    /// Called after loading this component in the form.
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnLoad(EventArgs e)
    {
      // The base call comes first, so Load subscribers run before any binding is made.
      base.OnLoad(e);

      // Each binding names a view-model property by string. A misspelled or renamed property is
      // not caught at compile time and only fails when this method runs and the binding is
      // resolved.
      _xmlLabelCaptionAllRequirementsFulfilled.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "CaptionAllRequirementsFulfilledText");
      _xmlLabelClientProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "CaptionClientProtectionText");
      _xmlLabelClientProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "ClientProtectionHintText");
      _xmlLabelCaptionTransferArp.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "CaptionTransferArp");
      _xmlLabelShowInformationAgainDescription.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DescriptionText");
      _xmlLabelDocumentProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DocumentProtectionCaptionText");
      _xmlLabelDocumentProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DocumentProtectionText");
      _xmlLabelArpProtectionOverviewHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "ArpProtectionOverviewHintText");
      _xmlLabelLawyerFileProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "LawyerFileProtectionCaptionText");
      _xmlLabelLawyerFileProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "LawyerFileProtectionText");
      _xmlLabelExportTransferFolderCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DescriptionText");

      _checkBoxControlExportTransferFolderProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "ExportTransferFolderProtectionCheckBoxText");
      _checkBoxControlClientProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "ClientProtectionCheckBoxText");
      _checkBoxControlArpProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "ArpProtectionCheckBoxText");
      _checkBoxControlDocumentProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DocumentProtectionCheckBoxText");
      _checkBoxControlDoNotShowInformationAgain.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DoNotShowInformationAgainText");
      _checkBoxControlLawyerFileProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "LawyerFileProtectionCheckBoxText");

      // All four overview buttons share one text property, so one view-model value labels them all
      // alike.
      _roundedButtonShowClientProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "OpenOverviewButtonText");
      _roundedButtonShowArpProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "OpenOverviewButtonText");
      _roundedButtonShowDocumentProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "OpenOverviewButtonText");
      _roundedButtonShowLawyerFileProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "OpenOverviewButtonText");
      _roundedButtonNextHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel, "DoNotShowInformationAgainButtonText");
      // The status icon is bound as an image, not text, so a null view-model value leaves the
      // 16x16 box blank.
      _pictureBoxAllRequirementsFulfilled.DataBindings.Add("Image", Controller.AccessProtectionViewModel, "AllRequirementsFulfilledImage");

      // One flag gates all four overview buttons, so they are always enabled or disabled together.
      _roundedButtonShowClientProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "OverviewButtonsEnabled");
      _roundedButtonShowArpProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "OverviewButtonsEnabled");
      _roundedButtonShowDocumentProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "OverviewButtonsEnabled");
      _roundedButtonShowLawyerFileProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "OverviewButtonsEnabled");
      
      // Whole sections are shown or hidden from the view model. Hiding a panel also hides the
      // check box inside it, so that section's confirmation cannot be ticked while it is hidden.
      _tableLayoutPanelAllRequirementsFulfilledCaption.DataBindings.Add("Visible", Controller.AccessProtectionViewModel, "NotAllRequirementsFulfilledVisible");
      _tableLayoutPanelAccessProtection.DataBindings.Add("Visible", Controller.AccessProtectionViewModel, "AccessProtectionVisibility");
      _tableLayoutPanelShowInformationAgain.DataBindings.Add("Visible", Controller.AccessProtectionViewModel, "ShowInformationAgainVisibility");
      _tableLayoutPanelLawyerFileProtection.DataBindings.Add("Visible", Controller.AccessProtectionViewModel, "IsLawyerFileProtectionVisible");

      // Checked and Enabled are bound as a pair for each box, so the view model decides both
      // whether a step counts as confirmed and whether the user may still change it. Under the
      // default update mode, Checked also writes back to the view model when the box is validated.
      _checkBoxControlExportTransferFolderProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "ExportTransferFolderProtectionCheckBoxIsChecked");
      _checkBoxControlExportTransferFolderProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "ExportTransferFolderProtectionCheckBoxIsEnabled");
      _checkBoxControlClientProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "ClientProtectionCheckBoxIsChecked");
      _checkBoxControlClientProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "ClientProtectionCheckBoxIsEnabled");
      _checkBoxControlArpProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "ArpProtectionCheckBoxIsChecked");
      _checkBoxControlArpProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "ArpProtectionCheckBoxIsEnabled");
      _checkBoxControlDocumentProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "DocumentProtectionIsChecked");
      _checkBoxControlDocumentProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "DocumentProtectionIsEnabled");
      _checkBoxControlLawyerFileProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "LawyerFileProtectionIsChecked");
      _checkBoxControlLawyerFileProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel, "LawyerFileProtectionIsEnabled");
      _checkBoxControlDoNotShowInformationAgain.DataBindings.Add("Checked", Controller.AccessProtectionViewModel, "DoNotShowInformationAgainCheckBoxIsChecked");

      // This box is set after the bindings and not bound, so it stays hidden unless other code
      // shows it. Its Checked binding and its CheckedChanged handler stay attached.
      _checkBoxControlDoNotShowInformationAgain.Visible = false;
      
      // Only the labels passed here report link clicks to the controller and get the image set.
      // The bold section captions are left out.
      AddLexInformHandling(_xmlLabelCaptionAllRequirementsFulfilled);
      AddLexInformHandling(_xmlLabelClientProtectionHint);
      AddLexInformHandling(_xmlLabelArpProtectionOverviewHint);
      AddLexInformHandling(_xmlLabelDocumentProtectionHint);
      AddLexInformHandling(_xmlLabelLawyerFileProtectionHint);
      AddLexInformHandling(_xmlLabelExportTransferFolderCaption);

      // Handlers are attached after the bindings. Any CheckedChanged raised while the bindings
      // first fill the boxes therefore happens before the controller listens.
      _checkBoxControlArpProtection.CheckedChanged += Controller.OnArpProtectionCheckBoxControlCheckedChanged;
      _checkBoxControlClientProtection.CheckedChanged += Controller.OnClientProtectionCheckBoxControlCheckedChanged;
      _checkBoxControlExportTransferFolderProtection.CheckedChanged += Controller.OnExportTransferFolderProtectionCheckBoxControlCheckedChanged;
      _checkBoxControlDocumentProtection.CheckedChanged += Controller.OnDocumentProtectionCheckBoxControlCheckedChanged;
      _checkBoxControlLawyerFileProtection.CheckedChanged += Controller.OnLawyerFileProtectionCheckBoxControlCheckedChanged;
      _checkBoxControlDoNotShowInformationAgain.CheckedChanged += Controller.OnDoNotShowInformationAgainCheckBoxControlCheckedChanged;
      _roundedButtonShowClientProtectionOverview.Click += Controller.OnOpenClientProtectionOverviewClicked;
      _roundedButtonShowArpProtectionOverview.Click += Controller.OnOpenArpProtectionOverviewClicked;
      _roundedButtonNextHint.Click += Controller.OnShowFurtherAccessProtectionInformation;
      _roundedButtonShowDocumentProtectionOverview.Click += Controller.OnShowDocumentProtectionOverviewClicked;
      _roundedButtonShowLawyerFileProtectionOverview.Click += Controller.OnShowLawyerFileProtectionOverviewClicked;

      // Ends the suspension begun in the constructor. ResumeLayout without an argument also
      // performs the layout, so the page is measured once with all bound texts and visibility
      // applied.
      ResumeLayout();
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Dispose.
    /// </summary>
    /// <param name="disposing">Dispose</param>
    protected override void Dispose(bool disposing)
    {
      // Handlers are removed only on explicit disposal, not from the finalizer path. Controller
      // must still be set here, because every removal reads it.
      if (disposing)
      {
        _xmlLabelCaptionAllRequirementsFulfilled.LinkClicked -= Controller.OnLinkClicked;
        _xmlLabelClientProtectionHint.LinkClicked -= Controller.OnLinkClicked;
        _xmlLabelArpProtectionOverviewHint.LinkClicked -= Controller.OnLinkClicked;
        _xmlLabelDocumentProtectionHint.LinkClicked -= Controller.OnLinkClicked;
        _xmlLabelLawyerFileProtectionHint.LinkClicked -= Controller.OnLinkClicked;
        _xmlLabelExportTransferFolderCaption.LinkClicked -= Controller.OnLinkClicked;

        _checkBoxControlArpProtection.CheckedChanged -= Controller.OnArpProtectionCheckBoxControlCheckedChanged;
        _checkBoxControlClientProtection.CheckedChanged -= Controller.OnClientProtectionCheckBoxControlCheckedChanged;
        _checkBoxControlExportTransferFolderProtection.CheckedChanged -= Controller.OnExportTransferFolderProtectionCheckBoxControlCheckedChanged;
        _checkBoxControlDocumentProtection.CheckedChanged -= Controller.OnDocumentProtectionCheckBoxControlCheckedChanged;
        _checkBoxControlLawyerFileProtection.CheckedChanged -= Controller.OnLawyerFileProtectionCheckBoxControlCheckedChanged;
        _checkBoxControlDoNotShowInformationAgain.CheckedChanged -= Controller.OnDoNotShowInformationAgainCheckBoxControlCheckedChanged;
        _roundedButtonShowClientProtectionOverview.Click -= Controller.OnOpenClientProtectionOverviewClicked;
        _roundedButtonShowArpProtectionOverview.Click -= Controller.OnOpenArpProtectionOverviewClicked;
        _roundedButtonNextHint.Click -= Controller.OnShowFurtherAccessProtectionInformation;
        _roundedButtonShowDocumentProtectionOverview.Click -= Controller.OnShowDocumentProtectionOverviewClicked;
        _roundedButtonShowLawyerFileProtectionOverview.Click -= Controller.OnShowLawyerFileProtectionOverviewClicked;

        // The designer code shown leaves components at null and never assigns it, so the
        // null-conditional call is needed.
        components?.Dispose();
      }

      // Runs on both the disposing and the finalizer path, so the base control always releases its
      // own resources.
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// With OptimizedDoubleBuffer the control paints into an off-screen buffer. UserPaint and
    /// AllPaintingInWmPaint keep all painting, background included, inside WM_PAINT, so no separate
    /// erase step shows before the buffered image.
    /// </summary>
    private void PreventFlicker()
    {
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      // Pushes the changed style bits to the window handle if one already exists.
      UpdateStyles();
    }

    private void SetPaddings()
    {
      _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft,
                                                   GuiHelper.PaddingTopBig,
                                                   GuiHelper.PaddingRight,
                                                   GuiHelper.PaddingBottom);
    }

    private void SetFontSize()
    {
      GuiHelper.SetFontSize(_tableLayoutPanelOuter);
    }

    private void ConfigureBackColors()
    {
      // Both states get the same colour, so the box background does not change when it is ticked.
      _checkBoxControlDoNotShowInformationAgain.UncheckedBackColor = TorderelColors.LightGray;
      _checkBoxControlDoNotShowInformationAgain.CheckedBackColor = TorderelColors.LightGray;
    }

    /// <summary>
    /// Each call adds one more LinkClicked subscription. Passing the same label twice would make
    /// the controller handle each of its link clicks twice.
    /// </summary>
    private void AddLexInformHandling(XmlLabel xmlLabel)
    {
      xmlLabel.LinkClicked += Controller.OnLinkClicked;
      xmlLabel.Images = GuiHelper.XmlLabelImages;
    }
    #endregion
  }
}
