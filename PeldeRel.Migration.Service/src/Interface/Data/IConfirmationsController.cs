/*
 * Stores confirmations by key together with a user id, and reads them back either shared, per user
 * or all at once.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IConfirmationsController
    {
        void SaveConfirmation(string key, bool isChecked, int userId);

        /// <summary>
        /// Takes no user id, unlike GetConfirmationUserSpecific, although both save methods take
        /// one.
        /// </summary>
        RemoteExtendedConfirmation GetConfirmation(string key);

        void SaveConfirmationUserSpecific(string key, bool isChecked, int userId);

        RemoteExtendedConfirmation GetConfirmationUserSpecific(string key, int userId);

        RemoteExtendedConfirmationsCollection GetConfirmations();
    }
}
