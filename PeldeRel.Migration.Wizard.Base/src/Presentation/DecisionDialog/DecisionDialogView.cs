/*
 * Shows the decision dialog as a modal, fixed-border smart part window whose title, headline,
 * hint, warning, question and buttons all come from the controller's view model. On load, it sets
 * the window title, hands the controller's work item to the headline, binds each control to the
 * view model, and then sizes the window to fit the content. Button clicks go straight to the
 * controller, and that subscription is removed again on dispose. Every change to the window info
 * is announced through RefreshSmartPartInfo, so whoever shows the window can read it again.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog.ViewModels;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

#endregion

namespace PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog
{
    [SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialogView")]
    public partial class DecisionDialogView : UserControl, ISmartPartInfoProvider
    {
        #region private variables

        /// <summary>
        /// Stays false until OnLoad has finished, so size changes raised while the controls are
        /// still being filled do not push a size into the window info; OnLoad then does that once
        /// itself.
        /// </summary>
        private bool _isLoaded;

        #endregion
        #region public properties

        [CreateNew]
        public DecisionDialogController Controller { get; set; }

        #endregion

        #region constructors

        public DecisionDialogView()
        {
            InitializeComponent();
            SetFontSize();
        }

        #endregion
        #region overrides

        /// <summary>
        /// Controller must be set before the control loads, because every step here reads from it.
        /// UpdateSize runs after SetBindings so that PreferredSize is measured with the bound texts
        /// already in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ConfigureWindowSmartPartInfoTitle();
            ConfigureHeadline();
            SetBindings();
            UpdateSize();
            _isLoaded = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Pairs with the subscription in SetBindings; removing a handler that was never
                // added does nothing.
                _roundedButtonFlowControl.ButtonClicked -= Controller.OnButtonClicked;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!_isLoaded)
            {
                return;
            }

            UpdateSize();
        }

        /// <summary>
        /// The requested type is ignored, and the same window info is returned for any request.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return _windowSmartPartInfo;
        }

        public event EventHandler RefreshSmartPartInfo;

        #endregion
        #region private methods

        private void FireRefreshSmartPartInfo()
        {
            RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        private void ConfigureHeadline()
        {
            _headline.OwnerWorkItem = Controller.WorkItem;
        }

        private void SetBindings()
        {
            _headline.DataBindings.Add("Text", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.HeadLineText));

            _xmlLabelTopHint.DataBindings.Add("Text", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.TopHintText));

            // Formatting is enabled on the image and visibility bindings, which lets the binding
            // convert the property value to the control property's type.
            _pictureBoxWarning.DataBindings.Add("Image", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.WarningImage), formattingEnabled: true);
            _pictureBoxWarning.DataBindings.Add("Visible", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.WarningImageVisible), formattingEnabled: true);
            _xmlLabelWarningText.DataBindings.Add("Text", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.WarningText));
            _xmlLabelWarningText.DataBindings.Add("Visible", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.WarningTextVisible));

            _xmlLabelQuestion.DataBindings.Add("Text", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.QuestionText));
            _xmlLabelQuestion.DataBindings.Add("Visible", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.QuestionTextVisible));

            _roundedButtonFlowControl.DataBindings.Add("Buttons", Controller.DecisionDialogViewModel, nameof(DecisionDialogViewModel.Buttons));
            _roundedButtonFlowControl.ButtonClicked += Controller.OnButtonClicked;
        }

        private void UpdateSize()
        {
            _windowSmartPartInfo.SizeIsClientSize = true;
            _windowSmartPartInfo.Size = PreferredSize;

            FireRefreshSmartPartInfo();
        }

        private void ConfigureWindowSmartPartInfoTitle()
        {
            _windowSmartPartInfo.Title = Controller.DecisionDialogViewModel.WindowSmartPartTitleText;

            FireRefreshSmartPartInfo();
        }

        #endregion
    }
}
