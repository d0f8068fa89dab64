/*
 * Declares the service that returns the activation confirmation and the per-machine activations.
 */
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusActivationManager
    {
        Confirmation GetStatusActivation();
        MaschineActivations GetStatusMaschineActivations();
    }
}
