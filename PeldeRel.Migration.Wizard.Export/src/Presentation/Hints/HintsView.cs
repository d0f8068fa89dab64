/*
 * Hosts the hints page: a top label and a hint list in a single-column table, both bound to the
 * controller's HintsViewModel. Layout is suspended from construction until OnLoad has added the
 * bindings and hooked the list's checkbox, collapsible-panel and instruction-link events to the
 * controller. Dispose unhooks the same handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Export.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using GuiHelper = PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper;
using XmlLabel = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints
{
    [SmartPart( "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView" )]
    public partial class HintsView : UserControl
    {
        /// <summary>
        /// Must be set before OnLoad runs, because OnLoad and Dispose both read its view model and
        /// handlers.
        /// </summary>
        [CreateNew]
        public HintsController Controller { get; set; }

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanelOuter;
        private XmlLabel _labelTopHint;
        private HintListControl _hintListControl;

        public HintsView()
        {
            // Paired with the ResumeLayout at the end of OnLoad, so the padding and font changes
            // and the first bound data are laid out in one pass.
            SuspendLayout();

            InitializeComponent();
            SetPaddings();
            SetFontSize();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            _labelTopHint.DataBindings.Add( "Text", Controller.HintsViewModel, "TopHintText" );

            _hintListControl.DataBindings.Add( "Items", Controller.HintsViewModel, "Hints" );

            _hintListControl.HintCheckedChanged += Controller.OnHintCheckedChanged;
            _hintListControl.LinkCollapsiblePanelClicked += Controller.OnLinkCollapsiblePanelClicked;
            _hintListControl.InstuctionLabelLinkClicked += Controller.OnInstructionLabelLinkClicked;

            ResumeLayout();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Removes exactly the handlers added in OnLoad, so the list no longer calls into
                // the controller after disposal.
                _hintListControl.HintCheckedChanged -= Controller.OnHintCheckedChanged;
                _hintListControl.LinkCollapsiblePanelClicked -= Controller.OnLinkCollapsiblePanelClicked;
                _hintListControl.InstuctionLabelLinkClicked -= Controller.OnInstructionLabelLinkClicked;

                components?.Dispose();
            }

            base.Dispose( disposing );
        }

        private void SetPaddings()
        {
            // Padding is set on the outer table, so both the top label and the hint list are inset
            // by the same GuiHelper margins.
            _tableLayoutPanelOuter.Padding = new Padding(
                GuiHelper.PaddingLeft,
                GuiHelper.PaddingTopBig,
                GuiHelper.PaddingRight,
                GuiHelper.PaddingBottom   );
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize( _labelTopHint );
        }
    }
}
