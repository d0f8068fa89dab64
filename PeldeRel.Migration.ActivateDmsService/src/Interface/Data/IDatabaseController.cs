/*
 * Declares the database calls the activation manager needs: reading this machine's request flag
 * and stored activation state, writing an activation result, and reading whether the migration is
 * finished.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ActivateDmsService.Interface.Data
{
    /// <summary>
    /// Implemented by DatabaseController, which scopes the activation reads and writes to the row
    /// for Environment.MachineName.
    /// </summary>
    public interface IDatabaseController
    {
        /// <summary>
        /// Returns whether the DMS activation is requested in the DMS database or not.
        /// </summary>
        /// <returns>
        /// True, if the DMS can be activated.
        /// </returns>
        bool IsActivateRequested();

        /// <summary>
        /// Returns whether the DMS was activated in the DMS database or not.
        /// </summary>
        /// <returns>
        /// True, the DMS was activated.
        /// </returns>
        bool IsActivated();

        /// <summary>
        /// Saves the result of the activation in the DMS database.
        /// </summary>
        /// <param name="activationState">State of the activation.</param>
        void SaveResult(RemoteActivationState activationState);

        /// <summary>
        /// Gets whether the migration is finished or not.
        /// </summary>
        /// <returns>True=finished, False=not finished.</returns>
        bool IsMigrationFinished();
    }
}
