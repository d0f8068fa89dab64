/*
 * Shows each ButtonsFlowControlItem as a rounded button and copies the item's image both on
 * creation and on update, so image changes reach existing buttons.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
  public class RoundedButtonFlowControl: ButtonsFlowControl<RoundedButton>
  {
    /// <inheritdoc />
    protected override void OnButtonCreated(RoundedButton button, ButtonsFlowControlItem buttonsFlowControlItem)
    {
      button.Image = buttonsFlowControlItem.Image;
    }

    /// <inheritdoc />
    protected override void OnButtonUpdated(RoundedButton button, ButtonsFlowControlItem buttonsFlowControlItem)
    {
      button.Image = buttonsFlowControlItem.Image;
    }
  }
}
