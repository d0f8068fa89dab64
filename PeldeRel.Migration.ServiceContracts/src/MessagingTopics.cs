namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Message Topics for Server Events.
    /// </summary>
    public static class MessagingTopics
    {
        /// <summary>
        /// Event wird ausgelöst, wenn ein DMS Modul den Anforderungsbericht ergänzt
        /// </summary>
        public const string UpdateRequirementsReport = "LAN:/torderel/dms/migration/requirements/update";

        /// <summary>
        /// Event wird ausgelöst, wenn ein DMS Modul den Migrationsbericht ergänzt
        /// </summary>
        public const string UpdateMigrationReport = "LAN:/torderel/dms/migration/state/update";

        /// <summary>
        /// Event wird ausgelöst, wenn ein DMS Modul neue Meldungen im Migrationsfehlerbericht hat
        /// </summary>
        public const string UpdateMigrationErrorReport = "LAN:/torderel/dms/migration/errors/update";

        /// <summary>
        /// Event wird ausgelöst, wenn das DMS Archiv einen neuen Zustand nach der Migration erreicht
        /// </summary>
        public const string UpdatePostMigrationReport = "LAN:/torderel/dms/migration/postMigration/update";

        /// <summary>
        /// Event wird ausgelöst, wenn ein DMS Modul den Deltamigrationsbericht ergänzt
        /// </summary>
        public const string UpdateDeltaMigrationReport = "LAN:/torderel/dms/migration/delta/update";

        /// <summary>
        /// Event wird bei einer unbehandelten Exception ausgelöst.
        /// </summary>
        public const string ExceptionThrown = "LAN:/torderel/dms/migration/exception/thrown";

        /// <summary>
        /// Event wird bei einer unbehandelten Exception in TransferArp ausgelöst.
        /// </summary>
        public const string TransferArpExceptionThrown = "LAN:/torderel/dms/migration/exception/transferArpFailed";

        /// <summary>
        /// Event wird ausgelöst, wenn ein DMS Modul den Export Bericht ergänzt
        /// </summary>
        public const string UpdateExportResultReport = "LAN:/torderel/dms/export/state/update";

        /// <summary>
        /// Event for activating the Dms
        /// </summary>
        public const string ActivateDms = "LAN:/torderel/dms/migration/activation/activate";

        /// <summary>
        /// Event for successfully started runTime in Activate Dms
        /// </summary>
        public const string ActivateDmsSuccess = "LAN:/torderel/dms/migration/activation/activate/success";

        /// <summary>
        /// Event that activation state has changed
        /// </summary>
        public const string UpdateActivationReport = "LAN:/torderel/dms/migration/activation/update";

        /// <summary>
        /// Event that service was started successfully
        /// </summary>
        public const string ServiceStarted = "LAN:/torderel/dms/migration/service/started";

        /// <summary>
        /// Event that initialization was finished successfully
        /// </summary>
        public const string InitializationFinished = "LAN:/torderel/dms/migration/service/initializationFinished";

        /// <summary>
        /// Wird ausgelöst, wenn sich der Datenpfad geändert hat
        /// </summary>
        public const string DataPathChanged = "LAN:/torderel/dms/migration/datapathChanged";

    }
}
