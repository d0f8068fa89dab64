using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
    /// <summary>
    /// UI-Klasse, die das Image und den Text des Maschinenzustands enthält.
    /// </summary>
    public class UiMachineActivationGroup
    {
        /// <summary>
        /// Grafik bzw. Image, die jede Zustandsgruppe in der Maschinenübersicht im Dialog
        /// "DMS Desktop-App installieren" repräsentiert.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Textinformation, die jede Zustandsgruppe in der Maschinenübersicht im Dialog
        /// "DMS Desktop-App installieren" repräsentiert.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Stellt den aktuellen Installationsstatus der Behandlung des Systems oder des Fehlers repräsentiert.
        /// </summary>
        public ActivationState State { get; set; }

        /// <summary>
        /// Stellt den Text für den Button bereit.
        /// </summary>
        public string ButtonText{ get; set; }

        /// <summary>
        /// Stellt die Daten bereit, die beim Button klick gesendet werden sollen.
        /// </summary>
        public ActionClickedEventArgs ButtonEventArgs { get; set; }
    }
}
