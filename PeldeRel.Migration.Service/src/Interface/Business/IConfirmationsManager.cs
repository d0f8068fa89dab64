/*
 * Reads and saves yes-or-no confirmations by key, either shared or per user; unlike
 * IConfirmationsController, none of these methods takes a user id.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IConfirmationsManager
    {
        void SaveConfirmation(string key, bool isChecked);

        RemoteExtendedConfirmation GetConfirmation(string key);

        void SaveConfirmationUserSpecific(string key, bool isChecked);

        RemoteExtendedConfirmation GetConfirmationUserSpecific(string key);

        RemoteExtendedConfirmationsCollection GetConfirmations();
    }
}
