/*
 * Hosts the hint list step. It binds the top label and the hint list to the controller's view
 * model, and forwards the list's checkbox, collapsible-panel and instruction-link events to the
 * controller.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface;
using Torderel.Framework.PresentationModel.SmartParts;
using PeldeRel.Migration.Wizard.Presentation;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Presentation.Hints
{
   [SmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView")]
   public partial class HintsView : UserControl
   {
      [CreateNew]
      public HintsController Controller { get; set; }

      public HintsView()
      {
         // Layout stays suspended from here until ResumeLayout in OnLoad, so the padding, font and
         // binding changes settle in a single layout pass.
         SuspendLayout();
         InitializeComponent();
         SetPaddings();
         SetFontSize();
      }

      /// <summary>
      /// Bindings and handlers are attached here, not in the constructor, because the injected
      /// Controller is only set after construction.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         _labelTopHint.DataBindings.Add("Text", Controller.HintsViewModel, "TopHintText");         
         _hintListControl.DataBindings.Add("Items", Controller.HintsViewModel, "Hints");
         _hintListControl.HintCheckedChanged += Controller.OnHintCheckedChanged;
         _hintListControl.LinkCollapsiblePanelClicked += Controller.OnLinkCollapsiblePanelClicked;
         _hintListControl.InstuctionLabelLinkClicked += Controller.OnInstructionLabelLinkClicked;
         ResumeLayout();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Detaches exactly the handlers attached in OnLoad, so the list keeps no references to
            // the controller.
            _hintListControl.HintCheckedChanged -= Controller.OnHintCheckedChanged;
            _hintListControl.LinkCollapsiblePanelClicked -= Controller.OnLinkCollapsiblePanelClicked;
            _hintListControl.InstuctionLabelLinkClicked -= Controller.OnInstructionLabelLinkClicked;

            components?.Dispose();
         }
         base.Dispose(disposing);
      }

      private void SetPaddings()
      {
         _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
      }

      private void SetFontSize()
      {
         GuiHelper.SetFontSize(_labelTopHint);
      }
   }
}
