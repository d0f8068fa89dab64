/*
 * Turns each ButtonsFlowControlItem into a link label that shows the item's text and image. Each
 * label uses the shared text colour, medium green as its active-link colour, and the shared font.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
  /// <summary>
  /// A flow control suited to display a list of link labels.
  /// </summary>
  public class ExtendedLinkLabelFlowControl: ButtonsFlowControl<ExtendedLinkLabel>
  {
    /// <inheritdoc />
    protected override void OnButtonCreated(ExtendedLinkLabel button, ButtonsFlowControlItem buttonsFlowControlItem)
    {
      Guard.ArgumentNotNull(button, "button");
      Guard.ArgumentNotNull(buttonsFlowControlItem, "buttonsFlowControlItem");

      button.TextContent = buttonsFlowControlItem.Text;
      button.ImageContent = buttonsFlowControlItem.Image;

      button.TextContentForeColor = TorderelColors.TextColor;
      button.TextContentActiveLinkColor = TorderelColors.MediumGreen;

      // GuiHelper.Font builds a new font on every read, so each label gets its own instance.
      button.Font = GuiHelper.Font;
    }
  }
}
