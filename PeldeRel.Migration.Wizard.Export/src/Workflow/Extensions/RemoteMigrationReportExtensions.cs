/*
 * Maps the transfer service's migration report, with its nested schedule and statistics, into the
 * assistant's own report objects one field at a time. ConvertToMigrationReport is the entry point.
 * It converts the enums and moves the finishing time on by a minute when it carries seconds. It
 * then hands the schedule, the document counts and the three error-style statistics to the
 * converters below, and the confirmations to RemotePostMigrationReportExtension. Only after
 * everything is assigned does it reorder the changed-document details in place, so that sort has
 * to stay the last step.
 */
namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

    using Torderel.Framework.Diagnostics;

    public static class RemoteMigrationReportExtensions
    {
        /// <summary>
        /// Builds a new MigrationReport. The four enum values go through
        /// EnumExtensions.ConvertEnum, while run and block progress, the first-migration flag and
        /// the planned start date are copied unchanged.
        /// </summary>
        public static MigrationReport ConvertToMigrationReport(this RemoteMigrationReport remoteRemoteMigrationReport)
        {
            Guard.ArgumentNotNull(remoteRemoteMigrationReport, "remoteRemoteMigrationReport");

            // The finishing date is read here and adjusted after the report is built. With seconds
            // above zero, one minute is added and the seconds stay, so 14:32:10 becomes 14:33:10
            // and shows as 14:33 at minute precision. Only Second is tested, so 14:32:00.500 is
            // kept as it is.
            DateTime finishingDateTime = remoteRemoteMigrationReport.FinishingDate;

            var migrationReport = new MigrationReport
                                    {
                                        Context =
                                            EnumExtensions.ConvertEnum<RemoteMigrationContext, MigrationContext>(
                                                remoteRemoteMigrationReport.Context),
                                        State =
                                            EnumExtensions.ConvertEnum<RemoteMigrationState, MigrationState>(
                                                remoteRemoteMigrationReport.State),
                                        ProgressState =
                                            EnumExtensions.ConvertEnum<RemoteMigrationProgressState, MigrationProgressState>(
                                                remoteRemoteMigrationReport.ProgressState),
                                        ProgressCurrentRun = remoteRemoteMigrationReport.ProgressCurrentRun,
                                        ProgressCurrentBlocks = remoteRemoteMigrationReport.ProgressCurrentBlocks,
                                        ReadOnlyMode =
                                            EnumExtensions.ConvertEnum<RemoteReadOnlyMode, ReadOnlyMode>(
                                                remoteRemoteMigrationReport.ReadOnlyMode),
                                        IsFirstMigrationFinished = remoteRemoteMigrationReport.IsFirstMigrationFinished,
                                        PlannedStartDate = remoteRemoteMigrationReport.PlannedStartDate
                                    };

            // eine Minute aufschlagen, wenn die Fertigstellungszeit Sekunden enthält
            migrationReport.FinishingDate = finishingDateTime.Second > 0
                                                ? finishingDateTime.Add(TimeSpan.FromMinutes(1))
                                                : finishingDateTime;

            migrationReport.TimeLeft = remoteRemoteMigrationReport.TimeLeft;
            // Schedule and DocumentStatistics both pass through converters that guard their
            // argument against null, so the remote report has to carry both.
            migrationReport.Schedule =
                ConvertToSchedule(remoteRemoteMigrationReport.Schedule);
            migrationReport.DocumentStatistics =
                ConvertToDocumentStatistics(remoteRemoteMigrationReport.DocumentStatistics);
            // The error, excluded and changed statistics share one converter and one target type,
            // so each becomes a DocumentErrorStatistics with its own Details list.
            migrationReport.DocumentErrorStatistics =
                ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentErrorStatistics);
            migrationReport.DocumentExcludedStatistics =
                ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentExcludedStatistics);
            migrationReport.DocumentChangedStatistics =
                ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentChangedStatistics);

            // Unlike the statistics, a null confirmation collection is accepted here and yields an
            // empty list.
            migrationReport.Confirmations =
                RemotePostMigrationReportExtension.ConvertToConfirmationsList(remoteRemoteMigrationReport.Confirmations);

            // Must run after DocumentChangedStatistics is assigned, because it reads and rewrites
            // that object's Details; run earlier, it would find no changed statistics to sort.
            OrderDocumentChangedStatistics(migrationReport);
            return migrationReport;
        }

        /// <summary>
        /// Sorts the changed-document details by ErrorType.ChangeReason through
        /// MigrationErrorChangeReasonComparer and writes them back into the same Details
        /// collection, so the report keeps its collection instance. OrderBy is a stable sort, so
        /// details with equal change reasons keep the order the service sent.
        /// </summary>
        private static void OrderDocumentChangedStatistics(MigrationReport migrationReport)
        {
            // ToList forces the sort to happen now. OrderBy is lazy, so without this copy the
            // Clear below would empty the source before it was read, leaving Details empty.
            var orderedDetails =
                    migrationReport.DocumentChangedStatistics.Details.OrderBy(x => x.ErrorType.ChangeReason, new MigrationErrorChangeReasonComparer())
                        .ToList();

            migrationReport.DocumentChangedStatistics.Details.Clear();

            foreach (var orderedDetail in orderedDetails)
            {
                migrationReport.DocumentChangedStatistics.Details.Add(orderedDetail);
            }
        }

        /// <summary>
        /// Copies the three schedule flags; the time slots go through ConvertToScheduleTimeSlots,
        /// which tolerates a null list.
        /// </summary>
        public static Schedule ConvertToSchedule(this RemoteSchedule remoteSchedule)
        {
            Guard.ArgumentNotNull(remoteSchedule, "remoteSchedule");

            return new Schedule
            {
                IsActive = remoteSchedule.IsActive,
                IsRunning = remoteSchedule.IsRunning,
                ForceActive = remoteSchedule.ForceActive,
                TimeSlots = ConvertToScheduleTimeSlots(remoteSchedule.TimeSlots)
            };
        }

        /// <summary>
        /// Returns a new list with one ScheduleTimeSlot per remote slot, in the same order. A null
        /// input gives an empty list rather than null, so callers can enumerate the result without
        /// checking.
        /// </summary>
        public static IList<ScheduleTimeSlot> ConvertToScheduleTimeSlots(
            this IList<RemoteScheduleTimeSlot> remoteScheduleTimeSlots)
        {
            IList<ScheduleTimeSlot> scheduleTimeSlots = new List<ScheduleTimeSlot>();

            if (remoteScheduleTimeSlots == null)
            {
                return scheduleTimeSlots;
            }

            foreach (RemoteScheduleTimeSlot remoteScheduleTimeSlot in remoteScheduleTimeSlots)
            {
                var scheduleTimeSlot = new ScheduleTimeSlot
                {
                    StartDay = remoteScheduleTimeSlot.StartDay,
                    EndDay = remoteScheduleTimeSlot.EndDay,
                    StartTime = remoteScheduleTimeSlot.StartTime,
                    EndTime = remoteScheduleTimeSlot.EndTime
                };

                scheduleTimeSlots.Add(scheduleTimeSlot);
            }

            return scheduleTimeSlots;
        }

        /// <summary>
        /// Copies the document counts and the last block range one to one, without computing or
        /// checking any of them.
        /// </summary>
        public static DocumentStatistics ConvertToDocumentStatistics(
            this RemoteDocumentStatistics remoteDocumentStatistics)
        {
            Guard.ArgumentNotNull(remoteDocumentStatistics, "remoteDocumentStatistics");

            return new DocumentStatistics
            {
                DocumentsIndexDataChanged = remoteDocumentStatistics.DocumentsIndexDataChanged,
                DocumentsError = remoteDocumentStatistics.DocumentsError,
                DocumentsMigrated = remoteDocumentStatistics.DocumentsMigrated,
                DocumentsToMigrate = remoteDocumentStatistics.DocumentsToMigrate,
                DocumentStartCountCurrentRun = remoteDocumentStatistics.DocumentStartCountCurrentRun,
                LastBlockNumberStart = remoteDocumentStatistics.LastBlockNumberStart,
                LastBlockNumberEnd = remoteDocumentStatistics.LastBlockNumberEnd
            };
        }

        /// <summary>
        /// Converts each detail row, mapping its ErrorType through
        /// RemoteMigrationErrorReportExtensions. The totals are then copied from the remote object
        /// rather than summed from the rows, so rows and totals agree only as far as the service
        /// sends them that way.
        /// </summary>
        public static DocumentErrorStatistics ConvertToDocumentErrorStatistics(
            this RemoteDocumentErrorStatistics remoteDocumentErrorStatistics)
        {
            Guard.ArgumentNotNull(remoteDocumentErrorStatistics, "remoteDocumentErrorStatistics");

            var documentErrorStatistics = new DocumentErrorStatistics();
            // Details is enumerated without a null check, so the remote statistics must provide a
            // collection. An empty one gives an object with no rows but with its totals set.
            foreach (RemoteDocumentErrorStatistic documentErrorStatistic in remoteDocumentErrorStatistics.Details)
            {
                var errorStatistics = new DocumentErrorStatistic
                {
                    ErrorType = RemoteMigrationErrorReportExtensions.ConvertToMigrationErrorType(documentErrorStatistic.ErrorType),
                    All = documentErrorStatistic.All,
                    Excluded = documentErrorStatistic.Excluded,
                    Migrate = documentErrorStatistic.Migrate,
                    MigrateWithBlackmarker = documentErrorStatistic.MigrateWithBlackmarker,
                    MigrateWithoutRetrieve = documentErrorStatistic.MigrateWithoutRetrieve,
                    MigrateOnlyCurrentRevision = documentErrorStatistic.MigrateOnlyCurrentRevision,
                    NoAction = documentErrorStatistic.NoAction
                };

                documentErrorStatistics.Details.Add(errorStatistics);
            }

            // EstimatedTimeForMigration is carried only on the totals, never on the rows.
            documentErrorStatistics.All = remoteDocumentErrorStatistics.All;
            documentErrorStatistics.Excluded = remoteDocumentErrorStatistics.Excluded;
            documentErrorStatistics.Migrate = remoteDocumentErrorStatistics.Migrate;
            documentErrorStatistics.MigrateWithBlackmarker = remoteDocumentErrorStatistics.MigrateWithBlackmarker;
            documentErrorStatistics.MigrateWithoutRetrieve = remoteDocumentErrorStatistics.MigrateWithoutRetrieve;
            documentErrorStatistics.MigrateOnlyCurrentRevision = remoteDocumentErrorStatistics.MigrateOnlyCurrentRevision;
            documentErrorStatistics.NoAction = remoteDocumentErrorStatistics.NoAction;
            documentErrorStatistics.EstimatedTimeForMigration = remoteDocumentErrorStatistics.EstimatedTimeForMigration;

            return documentErrorStatistics;
        }
    }
}
