/*
 * Hosts the list of optional follow-up tasks as a wizard page. On load it binds the list control's
 * Items to the controller's view model collection and forwards link and button clicks to the
 * controller. On dispose it removes those handlers again.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork
{
    /// <summary>
    /// View for the list of ToDo entries.
    /// </summary>
    [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView")]
    public partial class OptionalPostMigrationWorkView : UserControl
    {
        [CreateNew]
        public OptionalPostMigrationWorkController Controller { get; set; }

        public OptionalPostMigrationWorkView()
        {
            InitializeComponent();
            // SetPaddings and SetFontSize must run after InitializeComponent, which creates the
            // table layout panel they adjust.
            SetPaddings();
            SetFontSize();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Controller must be set before the page loads, because it is read here and not in the
            // constructor. The view model keeps one collection instance, so later refills reach
            // the control through this single binding.
            _optionalPostMigrationWorkListControl.DataBindings.Add("Items",
                                                                   Controller.OptionalPostMigrationWorkViewModel,
                                                                   "OptionalPostMigrationWorks");
            _optionalPostMigrationWorkListControl.LinkClicked += Controller.OnLinkClicked;
            _optionalPostMigrationWorkListControl.ButtonClicked += Controller.OnButtonClicked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the same controller delegates attached in OnLoad, so the list control
                // holds no references to the controller after disposal.
                _optionalPostMigrationWorkListControl.LinkClicked -= Controller.OnLinkClicked;
                _optionalPostMigrationWorkListControl.ButtonClicked -= Controller.OnButtonClicked;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetPaddings()
        {
            _tableLayoutPanel.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig,
                                                    GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanel);
        }
    }
}
