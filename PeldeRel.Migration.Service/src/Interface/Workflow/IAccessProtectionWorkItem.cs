/*
 * Returns one collection of confirmations for access protection.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts;

    public interface IAccessProtectionWorkItem
    {
        RemoteExtendedConfirmationsCollection GetConfirmations();
    }
}
