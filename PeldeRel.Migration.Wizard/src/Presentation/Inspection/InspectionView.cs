/*
 * Lays out the inspection page as a scrolling single-column table: the failed caption and failed
 * list first, then the passed caption and list. The view keeps no state of its own. On load it
 * binds the visibility, caption text and item lists of both sections to the controller's
 * InspectionViewModel, and it forwards action clicks from the failed list to the controller.
 * Controller is assigned from outside after construction, so it must be set before the control
 * loads.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using System;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.Inspection
{
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView")]
    public partial class InspectionView : UserControl
    {
        public InspectionView()
        {
            // Layout stays suspended from here until the end of OnLoad. Padding, fonts and
            // bindings are therefore all applied before a single layout pass.
            this.SuspendLayout();

            this.InitializeComponent();
            this.SetPaddings();
            this.SetFonts();
        }

        [CreateNew]
        public InspectionController Controller { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Bindings are added here and not in the constructor because Controller is only
            // assigned after construction. nameof ties each binding to its view-model property at
            // compile time.
            this._labelCaptionFailed.DataBindings.Add(nameof(this._labelCaptionFailed.Visible), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.FailedCategoryVisible));
            this._labelCaptionFailed.DataBindings.Add(nameof(this._labelCaptionFailed.Text), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.FailedCaption));
            this._labelCaptionSuccess.DataBindings.Add(nameof(this._labelCaptionSuccess.Visible), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.SuccessfulCategoryVisible));
            this._labelCaptionSuccess.DataBindings.Add(nameof(this._labelCaptionSuccess.Text), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.SuccessfulCaption));

            // FailedCategoryVisible drives both the failed caption and the failed list, so the two
            // always show or hide together. SuccessfulCategoryVisible does the same for the passed
            // pair.
            this._inspectionsFailedFailedView.DataBindings.Add(nameof(this._inspectionsFailedFailedView.Visible), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.FailedCategoryVisible));
            this._inspectionsFailedFailedView.DataBindings.Add(nameof(this._inspectionsFailedFailedView.Items), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.FailedInspections));
            this._inspectionsSuccessfullView.DataBindings.Add(nameof(this._inspectionsSuccessfullView.Visible), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.SuccessfulCategoryVisible));
            // Binding Items hands the view model's list to the list view. Its setter passes the
            // list to the connector, which builds one row control per item.
            this._inspectionsSuccessfullView.DataBindings.Add(nameof(this._inspectionsSuccessfullView.Items), this.Controller.InspectionViewModel, nameof(this.Controller.InspectionViewModel.SuccessfulInspections));

            // Subscribed after the bindings. Dispose removes the same handler from the same
            // Controller.
            this._inspectionsFailedFailedView.ActionClicked += this.Controller.OnActionClicked;

            this.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in OnLoad, so the failed list no longer holds a
                // delegate to the controller.
                this._inspectionsFailedFailedView.ActionClicked -= this.Controller.OnActionClicked;

                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetPaddings()
        {
            // The outer padding comes from shared GuiHelper values. The top uses the larger
            // PaddingTopBig.
            this._tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        private void SetFonts()
        {
            // The outer table and both captions get the shared font size while layout is still
            // suspended.
            GuiHelper.SetFontSize(this._tableLayoutPanelOuter);
            GuiHelper.SetFontSize(this._labelCaptionSuccess);
            GuiHelper.SetFontSize(this._labelCaptionFailed);
        }
    }
}
