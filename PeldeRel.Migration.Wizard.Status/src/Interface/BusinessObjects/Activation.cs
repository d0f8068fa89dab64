/*
 * Activation section: the product activation confirmation plus the per-machine activations.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class Activation
    {
        public Confirmation ActivationPeldeRel { get; set; }

        public MaschineActivations MaschineActivations { get; set; }
    }
}
