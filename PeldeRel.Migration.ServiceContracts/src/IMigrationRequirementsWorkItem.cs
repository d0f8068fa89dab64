using System.Collections.Generic;
using PeldeRel.Base.Interface.Business.Licensing;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Interface in the windows service for checking the requirements
    /// </summary>
    public interface IMigrationRequirementsWorkItem
    {
        /// <summary>
        /// Gets the ACL rights which are missing because required DMS Classic Groups are not available
        /// </summary>
        /// <returns>A list of the missing ACL rights</returns>
        List<MissingAclRightsEntry> GetMissingAclRights();

        /// <summary>
        /// Gets the ACL rules from DMS classic
        /// </summary>
        /// <param name="isArpImported">True, if the ArP is used (Anwalt has been migrated); otherwise false.</param>
        /// <returns>A list of the ACL rules</returns>
        List<AclRuleEntry> GetAclRules(bool isArpImported);

        /// <summary>
        /// Perform check on DMS Class table USER for FLAG 'CHANGED' and 'NMCHANGED
        /// </summary>
        void StartCheckDocuAcls();

        /// <summary>
        /// Get name of root disk
        /// </summary>
        /// <returns>Name of root disk</returns>
        string GetDiskName();

        /// <summary>
        /// Gets the available disk space after migration
        /// </summary>
        /// <param name="diskSpaceFactorMedias">Expected importBigUnits on client (1=instant import, -1=auto, 0=disabled, positive Values)</param>
        /// <returns>available disk space in bytes</returns>
        long GetAvailableDiskSpaceAfterMigration(double diskSpaceFactorMedias);

        /// <summary>
        /// Gets the available disk space before migration
        /// </summary>
        /// <returns>available disk space in bytes</returns>
        long GetAvailableDiskSpaceBeforeMigration();

        /// <summary>
        /// Gets the required disk space
        /// </summary>
        /// <param name="diskSpaceFactorMedias">Expected importBigUnits on client (1=instant import, -1=auto, 0=disabled, positive Values)</param>
        /// <returns>required disk space in bytes</returns>
        double GetRequiredDiskSpace(double diskSpaceFactorMedias);

        /// <summary>
        /// Gets the total amount of available disk space
        /// </summary>
        /// <returns>available total disk space in bytes</returns>
        long GetTotalDiskSpace();

        /// <summary>
        /// Gets a list of defect media id
        /// </summary>
        /// <returns>list of id from defect media</returns>
        List<string> GetDefectMedias();

        /// <summary>
        /// Checks if the version of the DMS classic kernel is in the supported range
        /// </summary>
        /// <returns>True if the version is valid, otherwise false</returns>
        bool IsValidDmsClassicVersion();

        /// <summary>
        /// Checks if the current user/windows identity has DMS classic admin rights
        /// </summary>
        /// <returns>True if the user has admin rights, otherwise false</returns>
        bool HasAdminRights();

        /// <summary>
        /// Gets all areas from classic DMS with their parent information
        /// </summary>
        /// <returns>A list of the areas</returns>
        List<RemoteAreaClassic> GetAreasDmsClassic();

        /// <summary>
        /// Check user is synchronized
        /// </summary>
        /// <returns>True if CurrentUser is synced, else false.</returns>
        bool IsUserSynchronized();

        /// <summary>
        /// Check if DMS Classic Anwalt is installed
        /// </summary>
        /// <returns>True if DMS Classic Anwalt is installed; else false.</returns>
        bool IsAnwaltInstalled();

        /// <summary>
        /// Checks if there are documents marked as with Akte
        /// </summary>
        /// <returns>True if the check was successful, otherwise false</returns>
        bool CheckDocumentsWithAkte();

        /// <summary>
        /// Checks the DMS Anwalt license.
        /// </summary>
        /// <returns>The anwalt license state.</returns>
        LicenseState CheckAnwaltLicense();

        /// <summary>
        /// Reads the import path (SystemWideImportPathValue) which the windows service needs read access to.
        /// </summary>
        /// <returns>The system wide import path.</returns>
        string ReadSystemWideImportPath();

        /// <summary>
        /// Get data on all groups and which user are members
        /// </summary>
        /// <returns>List of organization item</returns>
        List<GroupMember> GetGroupMembers();

        /// <summary>
        /// Checks if user is member of Hauptadministratoren or Arp migration is not finished and member of Admins
        /// </summary>
        /// <returns>True if check is successful, false if not</returns>
        bool IsBrvHauptadmin();

        /// <summary>
        /// Checks if documents with mail docId in eml path are imported in archive
        /// </summary>
        /// <returns>True if check is successful, false if not</returns>
        bool HasMailDokIdInArchive();

        /// <summary>
        /// Checks if the version of EMail Archive Kernel is in the supported range
        /// </summary>
        /// <returns>True if version is valid</returns>
        bool IsValidEmaVersion();

        /// <summary>
        /// Checks if Mail Retrieve Service is accessible
        /// </summary>
        /// <returns>True if service is running, otherwise false</returns>
        bool IsMailRetrieveServiceAccessible();

        /// <summary>
        /// Gets the DMS classic RA Nr from the settings database
        /// </summary>
        /// <returns>The standard area</returns>
        int GetRaAreaDmsClassic();

        /// <summary>
        /// Gets the count of DMSClassic areas
        /// </summary>
        /// <returns>The count of areas</returns>
        int GetAreasDmsClassicCount();

        /// <summary>
        /// Saves the migration context in the settings database
        /// </summary>
        /// <param name="remoteServiceMode">Migration context</param>
        void SaveServiceMode(RemoteServiceMode remoteServiceMode);

        /// <summary>
        /// Gets the current service context from the settings database
        /// </summary>
        /// <returns>The current migration context</returns>
        RemoteServiceMode GetServiceMode();

        /// <summary>
        /// Search for Nirvana-Files
        /// </summary>
        void FixNirvanaDocuments();
    }
}
