namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// The keys for the inspection result
    /// </summary>
    public static class InspectionKeys
    {
        /// <summary>
        ///  The key to check if the user is synchronized
        /// </summary>
        public const string IsUserSynchronized = "IsUserSynchronized";

        /// <summary>
        /// The key to check if the user has dms classic admin rights
        /// </summary>
        public const string DmsClassicAdminRights = "DmsClassicAdminRights";

        /// <summary>
        /// The key to check if there are documents with Akte
        /// </summary>
        public const string DocumentsWithAkte = "DocumentsWithAkte";

        /// <summary>
        /// The key to check if the version of DMS Classic is in the supported range
        /// </summary>
        public const string DmsVersion = "DmsVersion";

        /// <summary>
        /// The key to check if the database files of DMS classic are not in the data path of the DMS archive
        /// </summary>
        public const string DmsDatapathEmpty = "DmsDatapathEmpty";

        /// <summary>
        /// The key to check if there are ACL rules without groups which the migration windows service also has not
        /// </summary>
        public const string MissingAclRightsCheck = "MissingAclRightsCheck";

        /// <summary>
        /// The key to check if the windows service has access to the import path
        /// </summary>
        public const string SystemWideImportPathCheck = "SystemWideImportPathCheck";

        /// <summary>
        /// The key to check if there are areas in DMS classic which can't be migrated
        /// </summary>
        public const string AreasDmsClassic = "AreasDmsClassic";

        /// <summary>
        /// The key to check if there are BO areas with table BV
        /// </summary>
        public const string BoAreasDmsClassic = "BoAreasDmsClassic";

        /// <summary>
        /// The key to check if there media can not be accessed
        /// </summary>
        public const string MediaAccess = "MediaAccess";

        /// <summary>
        /// The key to check if there is enough disk space for the migration
        /// </summary>
        public const string DiskSpace = "DiskSpace";

        /// <summary>
        /// The key to check if Dokorg is started
        /// </summary>
        public const string IsDokorgStarted = "IsDokorgStarted";

        /// <summary>
        /// The key for the data quality check
        /// </summary>
        public const string DataQuality = "DataQuality";

        /// <summary>
        /// The key to check if Dienst/Migration is cmrunning as Admin
        /// </summary>
        public const string IsBrvHauptadmin = "IsBrvHauptadmin";

        /// <summary>
        /// The key to check if documents with mail docIds are archive
        /// </summary>
        public const string IsMailDocIdInArchive = "IsMailDocIdInArchive";

        /// <summary>
        /// The key to check if an Outlook profile and/or EMA server exists
        /// </summary>
        public const string EmaVersion = "EmaVersion";

        /// <summary>
        /// The key to check if there is a running mail retrieve service
        /// </summary>
        public const string IsMailRetrieveServiceAccessible = "IsMailRetrieveServiceAccessible";

        /// <summary>
        /// The key to check if DSC Groups are complete for Document ACLs
        /// </summary>
        public const string CheckAclGroups = "CheckAclGroups";

        /// <summary>
        /// The key to check if ACL Rights can be migrated
        /// </summary>
        public const string AclRights = "AclRights";

        /// <summary>
        /// The key to check if Document ACLs can be migrated
        /// </summary>
        public const string DocumentAcls = "DocumentAcls";

        /// <summary>
        /// The key to check if there are classic areas without caption
        /// </summary>
        public const string AreasDmsClassicCount = "AreasDmsClassicCount";

        /// <summary>
        /// The key to check if there are pdf or jpg documents which are still classified as nirvana
        /// </summary>
        public const string NirvanaDocuments = "NirvanaDocuments";
    }
}
