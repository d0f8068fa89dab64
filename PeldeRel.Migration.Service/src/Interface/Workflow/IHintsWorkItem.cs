/*
 * Returns hints as a collection of extended confirmations.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface IHintsWorkItem
    {
        RemoteExtendedConfirmationsCollection GetHints();
    }
}
