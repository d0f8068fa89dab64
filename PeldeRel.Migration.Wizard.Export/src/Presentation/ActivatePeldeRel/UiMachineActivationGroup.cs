/*
 * Holds the display data for one workstation group: icon, count text, button caption and the event
 * args raised on click, mirroring MachineEntryControl's properties.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel
{
    public class UiMachineActivationGroup
    {
        public Image Image { get; set; }
        public string Text { get; set; }
        public ActivationState State { get; set; }
        public string ButtonText { get; set; }
        public ActionClickedEventArgs ButtonEventArgs { get; set; }
    }
}
