namespace PeldeRel.Migration.ActivateDmsService.Interface.Business
{
    /// <summary>
    /// Handles logic for activation of DMS.
    /// </summary>
    public interface IActivateDmsManager
    {
        /// <summary>
        /// Activates the TORDEREL DMS if requested by the MigrationWizard.
        /// </summary>
        void ActivatePeldeRelIfRequested();

        /// <summary>
        /// Activates the DMS without checking whether an activation is requested.
        /// </summary>
        void ActivatePeldeRel();

        /// <summary>
        /// Returns whether the DMS was activated or not.
        /// </summary>
        /// <returns>
        /// True, the DMS was activated.
        /// </returns>
        bool IsPeldeRelActivated();

        /// <summary>
        /// Gets whether the migration is finished or not.
        /// </summary>
        /// <returns>True=finished, False=not finished.</returns>
        bool IsMigrationFinished();

        /// <summary>
        /// Sends a message to MigrationWizard that DMS is activated.
        /// </summary>
        void SendActivatedMessage();

        /// <summary>
        /// Sets the service start type to DEMAND.
        /// </summary>
        void SetServiceStartTypeToDemand();

        /// <summary>
        /// Shuts down the ActivateDms service.
        /// </summary>
        void ShutdownService();
    }
}
