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
        NotAuthorized,
        NotAssociatedWithTorderel,
        NotAssociatedWithDms,
        NotAssociatedWithApo,
        DuplicateWithSameRights,
        SqlServerUnreachable,
        NoPermissionForExport,
        NoPermissionForTimeConfig,
        FreeUserLicenseExceeded,
        PurchasedUserLicenseExceeded,
        UserWithoutUserAccount,
        OtherOperationsRunning,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        Valid = Ok,
        DatabaseUnavailable = DatabaseNotAvailable,
        DatabaseWrongVersion = DatabaseVersionError,
        UserNotSynchronized = DmsUserNotSynchronizedOrCoreserverNotStarted,
        UserNotAdmin = DmsUserNotAdmin,
    }
}
