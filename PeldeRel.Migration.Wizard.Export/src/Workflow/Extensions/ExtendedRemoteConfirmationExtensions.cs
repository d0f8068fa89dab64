/*
 * Converts a confirmation received from the migration service into the wizard's extended
 * confirmation state by copying its values one to one. A null input yields null.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Provides extension methods for the export specific confirmation model.
    /// </summary>
    public static class ExtendedRemoteConfirmationExtensions
    {
        #region public functions

        /// <summary>
        /// Converts a <see cref="RemoteExtendedConfirmation"/> to a <see cref="ExtendedConfirmationState"/>.
        /// </summary>
        /// <param name="remoteConfirmation">The remote confirmation.</param>
        /// <returns>The converted confirmation state.</returns>
        public static ExtendedConfirmationState ConvertToExtendedConfirmationState(
            this RemoteExtendedConfirmation remoteConfirmation)
        {
            // Null is passed through, so callers that need a state object must check for it.
            if (remoteConfirmation == null)
            {
                return null;
            }

	        // Timestamp and UserId are copied as received, without conversion, and a new state
	        // object is built on each call.
	        return new ExtendedConfirmationState
	        {				
				Key = remoteConfirmation.Key,
				UserId = remoteConfirmation.UserId,
				IsChecked = remoteConfirmation.IsChecked,
				Timestamp = remoteConfirmation.Timestamp,
			};
        }
        #endregion    
    }
}
