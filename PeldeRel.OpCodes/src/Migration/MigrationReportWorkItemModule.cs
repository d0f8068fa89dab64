/*
 * Op codes of the migration's MigrationReportWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 21 (MigrationReportWorkItem) under component
    /// 23; codes run from 1 to 28 without gaps in declaration order.
    /// </summary>
    public sealed class MigrationReportWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// Cast to int in Create, so every field below carries module 21.
        /// </summary>
        private const Module MODULE = Module.MigrationReportWorkItem;

        public static readonly OPCode GetMigrationReport = Create(1);

        public static readonly OPCode SerializeMigrationErrorReportToStream = Create(2);

        public static readonly OPCode UpdateReadOnlyMode = Create(3);

        public static readonly OPCode UpdatePlannedStartDate = Create(4);

        public static readonly OPCode InitializeMigrationState = Create(5);

        public static readonly OPCode LoadLastMigrationReportFromDb = Create(6);

        public static readonly OPCode SetMigrationContext = Create(7);

        /// <summary>
        /// SetMigrationState (8) and UpdateMigrationState (16) are distinct values, as are
        /// SetMigrationContext (7) and UpdateMigrationContext (17).
        /// </summary>
        public static readonly OPCode SetMigrationState = Create(8);

        public static readonly OPCode UpdateMigrationReadyState = Create(9);

        public static readonly OPCode UpdateMigrationReport = Create(10);

        public static readonly OPCode UpdateErrors = Create(11);

        public static readonly OPCode UpdateActionsInMigrationReport = Create(12);

        public static readonly OPCode UpdateSchedule = Create(13);

        /// <summary>
        /// SetSchedulerState is code 14 here and code 20 in MigrationControlServiceModule, and the
        /// module numbers 21 and 13 differ as well.
        /// </summary>
        public static readonly OPCode SetSchedulerState = Create(14);

        public static readonly OPCode SetCurrentDocumentCountAsStart = Create(15);

        public static readonly OPCode UpdateMigrationState = Create(16);

        public static readonly OPCode UpdateMigrationContext = Create(17);

        public static readonly OPCode UpdateMigrationReportTimes = Create(18);

        public static readonly OPCode UpdateMigrationFinishingDate = Create(19);

        public static readonly OPCode CalculateFinishingDate = Create(20);

        public static readonly OPCode UpdateChangedIndexData = Create(21);

        public static readonly OPCode GetIndexDataChangedDocuments = Create(22);

        public static readonly OPCode GetErrors = Create(23);

        public static readonly OPCode UpdateDocumentStatistics = Create(24);

        /// <summary>
        /// UpdateDocumentErrorStatistics is 25 here but 1 in MigrationExecutionWorkItemModule,
        /// under module 9.
        /// </summary>
        public static readonly OPCode UpdateDocumentErrorStatistics = Create(25);

        public static readonly OPCode GetEstimatedMigrationTimeForSelectedDocuments = Create(26);

        public static readonly OPCode CreateErrorDictionary = Create(27);

        public static readonly OPCode SaveMigrationReportToDb = Create(28);

        /// <summary>
        /// Create(28) gives OPCode(DOMAIN, (int)APPLICATION, 23, 21, 28, 0) for
        /// SaveMigrationReportToDb; a new op code here takes 29.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
