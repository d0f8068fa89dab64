/*
 * Op codes of the migration's MigrationControlService module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 13 (MigrationControlService) under component
    /// 23; codes run without gaps from 1 to 22 in declaration order.
    /// </summary>
    public sealed class MigrationControlServiceModule : MigrationComponent
    {
        /// <summary>
        /// Cast to int in Create, so every field below carries module 13.
        /// </summary>
        private const Module MODULE = Module.MigrationControlService;

        public static readonly OPCode Constructor = Create(1);

        public static readonly OPCode SetServiceMode = Create(2);

        public static readonly OPCode StartInitialization = Create(3);

        public static readonly OPCode ExcludeDocumentsFromMigration = Create(4);

        public static readonly OPCode IncludeDocumentsInMigration = Create(5);

        public static readonly OPCode StartMigrationWithRequirementsCheck = Create(6);

        public static readonly OPCode StartMigrationForDocumentListWithRequirementsCheck = Create(7);

        public static readonly OPCode PauseMigration = Create(8);

        public static readonly OPCode ContinueMigrationWithRequirementsCheck = Create(9);

        /// <summary>
        /// StartDeltaMigration (10) also exists in MigrationExecutionWorkItemModule as code 9 of
        /// module 9, so the same name yields a different value in each module.
        /// </summary>
        public static readonly OPCode StartDeltaMigration = Create(10);

        public static readonly OPCode GetMigrationReport = Create(11);

        /// <summary>
        /// GetMigrationReportFromDb (12) and StartDownloadMigrationErrorReportFromDb (15) each
        /// follow their name without the suffix, 11 and 14, and are separate values.
        /// </summary>
        public static readonly OPCode GetMigrationReportFromDb = Create(12);

        public static readonly OPCode GetDeltaMigrationReport = Create(13);

        public static readonly OPCode StartDownloadMigrationErrorReport = Create(14);

        public static readonly OPCode StartDownloadMigrationErrorReportFromDb = Create(15);

        public static readonly OPCode AddDocumentsToMigrationActionList = Create(16);

        public static readonly OPCode RemoveDocumentsFromMigrationActionList = Create(17);

        public static readonly OPCode GetExceptionCount = Create(18);

        public static readonly OPCode SetSchedule = Create(19);

        public static readonly OPCode SetSchedulerState = Create(20);

        public static readonly OPCode GetExportResultReport = Create(21);

        public static readonly OPCode SerializeMigrationErrorReport = Create(22);

        /// <summary>
        /// Create(22) gives OPCode(DOMAIN, (int)APPLICATION, 23, 13, 22, 0) for
        /// SerializeMigrationErrorReport; a new op code here takes 23.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
