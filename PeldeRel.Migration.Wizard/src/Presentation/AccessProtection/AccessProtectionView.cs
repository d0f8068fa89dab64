/*
 * Builds the access protection page as a Windows Forms user control and wires it to a controller.
 * The constructor lays out the designer controls and applies shared padding, font and colours.
 * OnLoad then binds nearly every label text, image, check state, enabled flag and visibility flag
 * to named properties of Controller.AccessProtectionViewModel, and sends checkbox, button and link
 * events to the controller's handlers. Controller must be assigned before the control loads,
 * because OnLoad, AddLexInformHandling and Dispose all read it. Dispose removes the same handlers
 * that OnLoad added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Presentation.AccessProtection
{
    [Torderel.Framework.PresentationModel.SmartParts.SmartPart(
        "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView")]
    public partial class AccessProtectionView : UserControl
    {
        /// <summary>
        /// The object builder sets this controller from outside the view. It must be non-null by
        /// the time OnLoad runs, and Dispose must see the same instance, because it removes
        /// delegates that point to that controller's methods.
        /// </summary>
        [Torderel.Framework.ObjectBuilder.CreateNew]
        public AccessProtectionController Controller { get; set; }

        /// <summary>
        /// Sets up everything that needs only the designer controls. Bindings and event wiring wait
        /// for OnLoad, because they need the injected Controller, which the constructor does not
        /// yet have.
        /// </summary>
        public AccessProtectionView()
        {
            // This SuspendLayout has no ResumeLayout in the constructor. It is paired with the
            // ResumeLayout at the end of OnLoad, so layout stays suspended from construction until
            // all bindings are in place.
            SuspendLayout();

            // Paint styles are set before the child controls are created, so the control already
            // paints double-buffered when InitializeComponent runs.
            PreventFlicker();

            InitializeComponent();

            // Must come after InitializeComponent, because _tableLayoutPanelOuter exists only once
            // the designer code has run.
            SetPaddings();

            // Applied to the outer panel after InitializeComponent. This overrides the fonts the
            // designer set on the child labels, provided GuiHelper walks the nested controls.
            SetFontSize();

            ConfigureBackColors();
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            // The base call comes first, so Load subscribers run before any binding or handler is
            // attached.
            base.OnLoad(e);

            // Each DataBindings.Add binds a control property to a view-model property by name. The
            // member strings are resolved by reflection when the binding is created, so they must
            // match the view-model property names exactly. A rename on one side breaks the other
            // side without any compile-time error.
            _xmlLabelCaptionAllRequirementsFulfilled.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "CaptionAllRequirementsFulfilledText");
            _xmlLabelCaptionAreaMappingNotValid.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "CaptionAreaMappingsNotValidText");
            _xmlLabelHintAccessProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "HintAccessProtectionText");
            _xmlLabelClientProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "CaptionClientProtectionText");
            _xmlLabelClientProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "ClientProtectionHintText");
            _xmlLabelCaptionTransferArp.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "CaptionTransferArp");
            _xmlLabelTransferArpHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "TransferArpHintText");
            _labelTransferArpWarningText.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "TransferArpWarningText");
            _labelTransferArpWarning2Text.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "TransferArpWarning2Text");
            _xmlLabelHintAfterStructuralDataMigration.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "HintAfterStructuralDataMigrationText");
            _xmlLabelWaitingText.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "WaitingText");
            _xmlLabelShowInformationAgainDescription.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DescriptionText");
            _xmlLabelDocumentProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DocumentProtectionCaptionText");
            _xmlLabelDocumentProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DocumentProtectionText");
            _xmlLabelArpProtectionOverviewHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "ArpProtectionOverviewHintText");
            _xmlLabelLawyerFileProtectionCaption.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "LawyerFileProtectionCaptionText");
            _xmlLabelLawyerFileProtectionHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "LawyerFileProtectionText");

            _checkBoxControlClientProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "ClientProtectionCheckBoxText");
            _checkBoxControlArpProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "ArpProtectionCheckBoxText");
            _checkBoxControlDocumentProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DocumentProtectionCheckBoxText");
            _checkBoxControlDoNotShowInformationAgain.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DoNotShowInformationAgainText");
            _checkBoxControlLawyerFileProtection.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "LawyerFileProtectionCheckBoxText");

            // All four overview buttons read the same OpenOverviewButtonText, so they always show
            // the same caption.
            _roundedButtonShowClientProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "OpenOverviewButtonText");
            _roundedButtonShowArpProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "OpenOverviewButtonText");
            _roundedButtonShowDocumentProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "OpenOverviewButtonText");
            _roundedButtonShowLawyerFileProtectionOverview.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "OpenOverviewButtonText");

            _roundedButtonTransferArp.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "ButtonText");
            _roundedButtonNextHint.DataBindings.Add("Text", Controller.AccessProtectionViewModel,
                "DoNotShowInformationAgainButtonText");

            _pictureBoxAllRequirementsFulfilled.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "AllRequirementsFulfilledImage");
            _pictureBoxAreaMappingNotValid.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "AreaMappingNotValidImage");
            _pictureBoxWaiting.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "WaitingImage");
            // Both warning icons share WarningImage. The extra true turns on formatting for these
            // two image bindings, which the other picture bindings leave off.
            _pictureBoxTransferArpWarning.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "WarningImage",
                true);
            _pictureBoxTransferArpWarning2.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "WarningImage",
                true);
            _pictureBoxSuccessfullyArpTransferred.DataBindings.Add("Image", Controller.AccessProtectionViewModel,
                "SuccessfullyArpTransferredImage");

            // The enabled state of the transfer button depends only on ButtonTransferArpEnabled.
            // Its visibility is bound separately further down, to ButtonTransferArpVisible.
            _roundedButtonTransferArp.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "ButtonTransferArpEnabled");
            // One OverviewButtonsEnabled flag enables or disables all four overview buttons
            // together.
            _roundedButtonShowClientProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "OverviewButtonsEnabled");
            _roundedButtonShowArpProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "OverviewButtonsEnabled");
            _roundedButtonShowDocumentProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "OverviewButtonsEnabled");
            _roundedButtonShowLawyerFileProtectionOverview.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "OverviewButtonsEnabled");

            // Visibility of whole panels is driven by view-model flags. Hiding a panel collapses
            // its auto-sized row in the outer table.
            _tableLayoutPanelStructuralDataMigration.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "StructuralDataMigrationVisible");
            _tableLayoutPanelTransferArpHint.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "ArpNotTransferred");
            _tableLayoutPanelAllRequirementsFulfilledCaption.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "NotAllRequirementsFulfilledVisible");
            _tableLayoutPanelAreaMappingNotValidCaption.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "AreaMappingNotValidVisible");
            _tableLayoutPanelAccessProtection.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "AccessProtectionVisibility");
            _tableLayoutPanelShowInformationAgain.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "ShowInformationAgainVisibility");
            _tableLayoutPanelLawyerFileProtection.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "IsLawyerFileProtectionVisible");
            _tableLayoutPanelDocumentProtection.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "IsDocumentProtectionVisible");
            // The waiting label and the waiting image (bound further down) both follow
            // TransferArpInProgress, so they show and hide together while the transfer runs.
            _xmlLabelWaitingText.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "TransferArpInProgress");
            _xmlLabelHintAfterStructuralDataMigration.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "HintAfterStructuralDataMigrationTextVisible");
            _roundedButtonTransferArp.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "ButtonTransferArpVisible");
            _pictureBoxWaiting.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "TransferArpInProgress");

            // Each confirmation checkbox gets a two-way Checked binding and an Enabled binding.
            // This way the view model both records the user's confirmation and controls when it
            // may be given.
            _checkBoxControlClientProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel,
                "ClientProtectionCheckBoxIsChecked");
            _checkBoxControlClientProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "ClientProtectionCheckBoxIsEnabled");
            _checkBoxControlArpProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel,
                "ArpProtectionCheckBoxIsChecked");
            _checkBoxControlArpProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "ArpProtectionCheckBoxIsEnabled");
            _checkBoxControlDocumentProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel,
                "DocumentProtectionIsChecked");
            _checkBoxControlDocumentProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "DocumentProtectionIsEnabled");
            _checkBoxControlLawyerFileProtection.DataBindings.Add("Checked", Controller.AccessProtectionViewModel,
                "LawyerFileProtectionIsChecked");
            _checkBoxControlLawyerFileProtection.DataBindings.Add("Enabled", Controller.AccessProtectionViewModel,
                "LawyerFileProtectionIsEnabled");
            // The do-not-show-again checkbox sits in its own outer row, separate from
            // _tableLayoutPanelShowInformationAgain. Binding it to the same
            // ShowInformationAgainVisibility flag makes it appear and disappear together with that
            // panel.
            _checkBoxControlDoNotShowInformationAgain.DataBindings.Add("Checked", Controller.AccessProtectionViewModel,
                "DoNotShowInformationAgainCheckBoxIsChecked");
            _checkBoxControlDoNotShowInformationAgain.DataBindings.Add("Visible", Controller.AccessProtectionViewModel,
                "ShowInformationAgainVisibility");

            // Gives these seven hint labels link handling and the shared image set. Dispose
            // unsubscribes exactly these seven labels, so the two lists must stay in step.
            AddLexInformHandling(_xmlLabelCaptionAllRequirementsFulfilled);
            AddLexInformHandling(_xmlLabelCaptionAreaMappingNotValid);
            AddLexInformHandling(_xmlLabelClientProtectionHint);
            AddLexInformHandling(_xmlLabelArpProtectionOverviewHint);
            AddLexInformHandling(_xmlLabelDocumentProtectionHint);
            AddLexInformHandling(_xmlLabelHintAfterStructuralDataMigration);
            AddLexInformHandling(_xmlLabelLawyerFileProtectionHint);


            // The controller handlers are attached only after all bindings are set up. Each one
            // subscribed here has a matching removal in Dispose.
            _checkBoxControlArpProtection.CheckedChanged += Controller.OnArpProtectionCheckBoxControlCheckedChanged;
            _checkBoxControlClientProtection.CheckedChanged += Controller.OnClientProtectionCheckBoxControlCheckedChanged;
            _checkBoxControlDocumentProtection.CheckedChanged += Controller.OnDocumentProtectionCheckBoxControlCheckedChanged;
            _checkBoxControlLawyerFileProtection.CheckedChanged += Controller.OnLawyerFileProtectionCheckBoxControlCheckedChanged;
            _checkBoxControlDoNotShowInformationAgain.CheckedChanged +=
                Controller.OnDoNotShowInformationAgainCheckBoxControlCheckedChanged;

            _roundedButtonShowClientProtectionOverview.Click += Controller.OnOpenClientProtectionOverviewClicked;
            // The transfer action is started from the controller. The view reflects its progress
            // only through the bound TransferArpInProgress, ButtonTransferArpEnabled and
            // ArpNotTransferred flags.
            _roundedButtonTransferArp.Click += Controller.OnTransferArpClicked;
            _roundedButtonShowArpProtectionOverview.Click += Controller.OnOpenArpProtectionOverviewClicked;
            _roundedButtonNextHint.Click += Controller.OnShowFurtherAccessProtectionInformation;
            _roundedButtonShowDocumentProtectionOverview.Click += Controller.OnShowDocumentProtectionOverviewClicked;
            _roundedButtonShowLawyerFileProtectionOverview.Click += Controller.OnShowLawyerFileProtectionOverviewClicked;

            // Ends the layout suspension begun in the constructor, so all the binding changes
            // above result in a single layout pass.
            ResumeLayout();
        }

        /// <summary>
        /// Reverses OnLoad's wiring by removing every controller delegate from the controls. A
        /// handler added in OnLoad or AddLexInformHandling needs a matching removal here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on an explicit dispose. On the finalizer path, disposing
            // is false and no other object is touched.
            if (disposing)
            {
                _xmlLabelCaptionAllRequirementsFulfilled.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelCaptionAreaMappingNotValid.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelClientProtectionHint.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelArpProtectionOverviewHint.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelDocumentProtectionHint.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelHintAfterStructuralDataMigration.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelLawyerFileProtectionHint.LinkClicked -= Controller.OnLinkClicked;

                _checkBoxControlArpProtection.CheckedChanged -= Controller.OnArpProtectionCheckBoxControlCheckedChanged;
                _checkBoxControlClientProtection.CheckedChanged -= Controller.OnClientProtectionCheckBoxControlCheckedChanged;
                _checkBoxControlDocumentProtection.CheckedChanged -= Controller.OnDocumentProtectionCheckBoxControlCheckedChanged;
                _checkBoxControlLawyerFileProtection.CheckedChanged -= Controller.OnLawyerFileProtectionCheckBoxControlCheckedChanged;
                _checkBoxControlDoNotShowInformationAgain.CheckedChanged -=
                    Controller.OnDoNotShowInformationAgainCheckBoxControlCheckedChanged;

                _roundedButtonShowClientProtectionOverview.Click -= Controller.OnOpenClientProtectionOverviewClicked;
                _roundedButtonTransferArp.Click -= Controller.OnTransferArpClicked;
                _roundedButtonShowArpProtectionOverview.Click -= Controller.OnOpenArpProtectionOverviewClicked;
                _roundedButtonNextHint.Click -= Controller.OnShowFurtherAccessProtectionInformation;
                _roundedButtonShowDocumentProtectionOverview.Click -= Controller.OnShowDocumentProtectionOverviewClicked;
                _roundedButtonShowLawyerFileProtectionOverview.Click -= Controller.OnShowLawyerFileProtectionOverviewClicked;

                // The designer field components starts as null and may stay null if no component
                // was added, hence the null-conditional call.
                components?.Dispose();
            }

            // The base class is disposed last, after this class has finished its own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns on optimized double buffering with all painting done in the paint message.
        /// UpdateStyles applies the new styles to the existing window.
        /// </summary>
        private void PreventFlicker()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        /// <summary>
        /// The outer panel uses GuiHelper's shared margins, with the larger top value, so this page
        /// lines up with the other wizard pages that use the same constants.
        /// </summary>
        private void SetPaddings()
        {
            _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight,
                GuiHelper.PaddingBottom);
        }

        /// <summary>
        /// A single call on the outer panel sets the font size for the whole page through
        /// GuiHelper.
        /// </summary>
        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        /// <summary>
        /// Both back colours are set to the same value, so checking or unchecking this box never
        /// changes its background.
        /// </summary>
        private void ConfigureBackColors()
        {
            _checkBoxControlDoNotShowInformationAgain.UncheckedBackColor = TorderelColors.LightGray;
            _checkBoxControlDoNotShowInformationAgain.CheckedBackColor = TorderelColors.LightGray;
        }

        /// <summary>
        /// Sends the label's link clicks to Controller.OnLinkClicked and assigns the shared
        /// XmlLabel image set. Because it subscribes a handler, it can run only after Controller is
        /// assigned, and every label passed here needs a matching unsubscribe in Dispose.
        /// </summary>
        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += Controller.OnLinkClicked;
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }
    }
}
