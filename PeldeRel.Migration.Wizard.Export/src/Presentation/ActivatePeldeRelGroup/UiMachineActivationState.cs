/*
 * Extends a machine's activation state with what one entry row shows: its image, its button text
 * and the click arguments handed to its entry control.
 */
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup
{
    public class UiMachineActivationState : MachineActivationState
    {
        public Image Image { get; set; }
        public string ButtonText { get; set; }
        public ActionClickedEventArgs ButtonEventArgs { get; set; }
    }
}
