/*
 * Op codes of the migration's InspectionExecuterWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 19 (InspectionExecuterWorkItem) under
    /// component 23; the codes run from 1 to 25 with no gaps, one per field in declaration order.
    /// </summary>
    public sealed class InspectionExecuterWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// Cast to int in Create, so every field below carries module number 19.
        /// </summary>
        private const Module MODULE = Module.InspectionExecuterWorkItem;

        /// <summary>
        /// ExecuteInspections and LoadInspectionFromDb take 1 and 2; the individual Execute values
        /// follow from 3 onward.
        /// </summary>
        public static readonly OPCode ExecuteInspections = Create(1);

        public static readonly OPCode LoadInspectionFromDb = Create(2);

        public static readonly OPCode ExecuteAreasDmsClassicCountInspection = Create(3);

        public static readonly OPCode ExecuteAreasDmsClassicInspection = Create(4);

        public static readonly OPCode ExecuteBoAreasDmsClassicInspection = Create(5);

        public static readonly OPCode ExecuteCheckAclGroupsInspection = Create(6);

        public static readonly OPCode ExecuteCheckAclRightsInspection = Create(7);

        public static readonly OPCode ExecuteCheckDocumentAclsInspection = Create(8);

        public static readonly OPCode ExecuteCheckNirvanaDocumentsInspection = Create(9);

        public static readonly OPCode ExecuteDataPathIsEmptyInspection = Create(10);

        public static readonly OPCode ExecuteDataQualityInspection = Create(11);

        public static readonly OPCode ExecuteDefectMediasInspection = Create(12);

        public static readonly OPCode ExecuteDiskSpaceInspection = Create(13);

        public static readonly OPCode ExecuteDmsClassicVersionInspection = Create(14);

        public static readonly OPCode ExecuteDokorgStartedInspection = Create(15);

        public static readonly OPCode ExecuteEmaVersionInspection = Create(16);

        public static readonly OPCode ExecuteDocumentWithAktenInspection = Create(17);

        public static readonly OPCode ExecuteMailDokIdInArchiveInspection = Create(18);

        public static readonly OPCode ExecuteMailRetrieveServiceInspection = Create(19);

        public static readonly OPCode ExecuteMissingAclRightsInspection = Create(20);

        /// <summary>
        /// ExecuteSystemWideImportPathInspection is code 21 of module 19; Module also lists
        /// SystemWideImportPathInspectionExecuter as 20, which is a separate module number, not
        /// this value.
        /// </summary>
        public static readonly OPCode ExecuteSystemWideImportPathInspection = Create(21);

        public static readonly OPCode ExecuteUnsupportedAreaInspection = Create(22);

        public static readonly OPCode ExecuteUserHasAdminRightsInspection = Create(23);

        /// <summary>
        /// Its name has no Inspection suffix, but it is numbered like the rest, code 24.
        /// </summary>
        public static readonly OPCode ExecuteIsBrvHauptadmin = Create(24);

        public static readonly OPCode ExecuteUserSynchronizedInspection = Create(25);

        /// <summary>
        /// Create(25) gives OPCode(DOMAIN, (int)APPLICATION, 23, 19, 25, 0); a new op code here
        /// takes 26.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
