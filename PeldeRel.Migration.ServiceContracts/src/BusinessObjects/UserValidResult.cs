namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// result for checking user and environment
    /// </summary>
    public enum UserValidResult
    {
        /// <summary>
        /// Ok
        /// </summary>
        Ok,

        /// <summary>
        /// database not available
        /// </summary>
        DatabaseNotAvailable,

        /// <summary>
        /// database version is not compatible
        /// </summary>
        DatabaseVersionError,

        /// <summary>
        /// DMS User is not synchronized or coreserver is not started
        /// </summary>
        DmsUserNotSynchronizedOrCoreserverNotStarted,

        /// <summary>
        /// User is not an administrator of DMS
        /// </summary>
        DmsUserNotAdmin,

        /// <summary>
        /// Service fails because of unsuited environment (e.g. missing system components)
        /// </summary>
        EnvironmentNotSupported,

        // Results the wizards (028, 084) read, from other versions of this contract.
        NotAssociatedWithTorderel,
        NotAssociatedWithApo,
        DuplicateWithSameRights,
        SqlServerUnreachable,
        NoPermissionForTimeConfig,
        FreeUserLicenseExceeded,
        PurchasedUserLicenseExceeded,
        OtherOperationsRunning,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Valid = Ok,
        DatabaseUnavailable = DatabaseNotAvailable,
        DatabaseWrongVersion = DatabaseVersionError,
        UserNotSynchronized = DmsUserNotSynchronizedOrCoreserverNotStarted,
        UserNotAdmin = DmsUserNotAdmin,

        // The wizards' refusals for the engine's two (028: not an admin of the classic DMS is not authorized, not synchronized
        // is not associated with the DMS; 084: no permission for the export, no user account in the DMS).
        NotAuthorized = DmsUserNotAdmin,
        NoPermissionForExport = DmsUserNotAdmin,
        NotAssociatedWithDms = DmsUserNotSynchronizedOrCoreserverNotStarted,
        UserWithoutUserAccount = DmsUserNotSynchronizedOrCoreserverNotStarted,
    }
}
