namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup
{
    using System.Drawing;
    using Base.Interface.Presentation;

    /// <summary>
    /// Describes the activation state of a machine as it is shown in the view.
    /// </summary>
    public class UiMachineActivationState : Interface.BusinessObjects.MachineActivationState
    {
        /// <summary>
        /// Gets or sets the image which represents the <see cref="Interface.BusinessObjects.MachineActivationState" />.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Gets or sets Button Text.
        /// </summary>
        public string ButtonText { get; set; }

        /// <summary>
        /// Gets or sets EventArgs for the Button correlated to the Machine Entry.
        /// </summary>
        public ActionClickedEventArgs ButtonEventArgs { get; set; }
    }
}
