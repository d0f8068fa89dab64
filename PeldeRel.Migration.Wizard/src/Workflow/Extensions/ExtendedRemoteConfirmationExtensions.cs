/*
 * Maps a backend confirmation record to the wizard's ExtendedConfirmationState, copying the key,
 * user id, checked flag and timestamp. A null input yields null.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    public static class ExtendedRemoteConfirmationExtensions
    {
        public static ExtendedConfirmationState ConvertToExtendedConfirmationState(this RemoteExtendedConfirmation remoteConfirmation)
        {
            // A null record passes through as null, so callers must check the result before using
            // it.
            if (remoteConfirmation == null)
                return null;

            var state = new ExtendedConfirmationState
                        {
                            Key = remoteConfirmation.Key,
                            UserId = remoteConfirmation.UserId,
                            IsChecked = remoteConfirmation.IsChecked,
                            Timestamp = remoteConfirmation.Timestamp
                        };

            return state;
        }
    }
}
