/*
 * Copies the migration service's status report into the wizard's MigrationReport, field by field.
 * ConvertToMigrationReport is the entry point: it converts the enums, rounds the finishing date
 * and fills the schedule and statistics through the other converters here. It takes the
 * confirmations from RemotePostMigrationReportExtension. Last, it re-sorts the changed-document
 * details in place. The converters that take a whole object reject null. The two list converters
 * for time slots and confirmations turn null into an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
	public static class RemoteMigrationReportExtensions
	{
		/// <summary>
		/// Builds a new MigrationReport on every call and never changes the remote report.
		/// </summary>
		public static MigrationReport ConvertToMigrationReport(this RemoteMigrationReport remoteRemoteMigrationReport)
		{
			Guard.ArgumentNotNull(remoteRemoteMigrationReport, "remoteRemoteMigrationReport");

			// The finishing date is read here and rounded after the initializer. 10:15:30 has
			// Second 30, so it becomes 10:16:30. 10:15:00 stays as it is. Only whole seconds are
			// checked, so 10:15:00.500 is also left unchanged.
			DateTime finishingDate = remoteRemoteMigrationReport.FinishingDate;
			var migrationReport = new MigrationReport
									  {
										  Context = EnumExtensions.ConvertEnum<RemoteMigrationContext, MigrationContext>(remoteRemoteMigrationReport.Context),
										  State = EnumExtensions.ConvertEnum<RemoteMigrationState, MigrationState>(remoteRemoteMigrationReport.State),
										  ProgressState = EnumExtensions.ConvertEnum<RemoteMigrationProgressState, MigrationProgressState>(remoteRemoteMigrationReport.ProgressState),
										  ProgressCurrentRun = remoteRemoteMigrationReport.ProgressCurrentRun,
										  ProgressCurrentBlocks = remoteRemoteMigrationReport.ProgressCurrentBlocks,
										  ReadOnlyMode =
											  EnumExtensions.ConvertEnum<RemoteReadOnlyMode, ReadOnlyMode>(remoteRemoteMigrationReport.ReadOnlyMode),
											  IsFirstMigrationFinished = remoteRemoteMigrationReport.IsFirstMigrationFinished,
											  PlannedStartDate = remoteRemoteMigrationReport.PlannedStartDate
									  };

			// Damit die Zeit in der GUI auch abgelaufen ist, wenn sie anzeigt ist, wird das ganze um 1 Minute aufgerundet
			migrationReport.FinishingDate = finishingDate.Second > 0 ? finishingDate.Add(TimeSpan.FromMinutes(1)) : finishingDate;
			
			migrationReport.TimeLeft = remoteRemoteMigrationReport.TimeLeft;
			migrationReport.IsMittelstand = remoteRemoteMigrationReport.IsMittelstand;
			// Schedule and all three statistics objects must be present, because their converters
			// pass them to Guard.ArgumentNotNull. Confirmations may be null and then become an
			// empty list.
			migrationReport.Schedule = ConvertToSchedule(remoteRemoteMigrationReport.Schedule);
			migrationReport.DocumentStatistics = ConvertToDocumentStatistics(remoteRemoteMigrationReport.DocumentStatistics);
			migrationReport.DocumentErrorStatistics = ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentErrorStatistics);
			// Excluded and changed statistics share the shape of the error statistics, so the same
			// converter builds all three.
			migrationReport.DocumentExcludedStatistics = ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentExcludedStatistics);
			migrationReport.DocumentChangedStatistics = ConvertToDocumentErrorStatistics(remoteRemoteMigrationReport.DocumentChangedStatistics);
			migrationReport.Confirmations = RemotePostMigrationReportExtension.ConvertToConfirmationsList(remoteRemoteMigrationReport.Confirmations);

			// Must run after DocumentChangedStatistics is assigned above. It sorts only the
			// changed details; the error and excluded details keep the service's order.
			OrderDocumentChangedStatistics(migrationReport);
			return migrationReport;
		}

		/// <summary>Order migration errors with a pre defined order for MigrationErrorChangeReasons.</summary>
		private static void OrderDocumentChangedStatistics(MigrationReport migrationReport)
		{
			// Sorts by ErrorType.ChangeReason with MigrationErrorChangeReasonComparer. OrderBy is
			// stable, so details with equal reasons keep their relative order. ToList is needed
			// here: without it the lazy query would read Details only after the Clear below and
			// yield nothing.
			List<DocumentErrorStatistic> changesSorted =
				migrationReport
				.DocumentChangedStatistics
				.Details
				.OrderBy(x => x.ErrorType.ChangeReason, new MigrationErrorChangeReasonComparer())
				.ToList();

			// Empties and refills the same Details collection instead of assigning a new list, so
			// the report keeps its existing collection object.
			migrationReport.DocumentChangedStatistics.Details.Clear();

			foreach (var documentErrorStatistic in changesSorted)
			{
				migrationReport.DocumentChangedStatistics.Details.Add(documentErrorStatistic);
			}
		}

		/// <summary>
		/// Copies the three flags and converts the time slots; a null slot list gives a schedule
		/// with no slots.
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
		/// Returns an empty list for null input, so callers never get null. Each slot copies its
		/// start and end day and time as they are, in the input order.
		/// </summary>
		public static IList<ScheduleTimeSlot> ConvertToScheduleTimeSlots(this IList<RemoteScheduleTimeSlot> remoteScheduleTimeSlots)
		{
			IList<ScheduleTimeSlot> scheduleTimeSlots = new List<ScheduleTimeSlot>();
			if (remoteScheduleTimeSlots != null)
			{
				foreach (var remoteSchedule in remoteScheduleTimeSlots)
				{
					var scheduleTimeSlot = new ScheduleTimeSlot
											   {StartDay = remoteSchedule.StartDay, EndDay = remoteSchedule.EndDay, StartTime = remoteSchedule.StartTime, EndTime = remoteSchedule.EndTime};
					scheduleTimeSlots.Add(scheduleTimeSlot);
				}
			}
			return scheduleTimeSlots;
		}

		/// <summary>
		/// Plain one-to-one copy of the counters and block numbers; no values are derived or
		/// checked.
		/// </summary>
		public static DocumentStatistics ConvertToDocumentStatistics(this RemoteDocumentStatistics remoteDocumentStatistics)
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
						   LastBlockNumberEnd = remoteDocumentStatistics.LastBlockNumberEnd,
					   };
		}

		 /// <summary>
		 /// Builds one DocumentErrorStatistic per remote detail, keeping their order. The error
		 /// type is converted by RemoteMigrationErrorReportExtensions. A null Details collection on
		 /// the remote side would fail in the loop.
		 /// </summary>
		 public static DocumentErrorStatistics ConvertToDocumentErrorStatistics(this RemoteDocumentErrorStatistics remoteDocumentErrorStatistics)
		 {
		  Guard.ArgumentNotNull(remoteDocumentErrorStatistics, "remoteDocumentErrorStatistics");
		  
		  var documentStatistics = new DocumentErrorStatistics();
		  foreach (RemoteDocumentErrorStatistic remoteDocumentErrorStatistic in remoteDocumentErrorStatistics.Details)
		  {
		   var statistic = new DocumentErrorStatistic
		       {
		        ErrorType = RemoteMigrationErrorReportExtensions.ConvertToMigrationErrorType(remoteDocumentErrorStatistic.ErrorType),
		        All = remoteDocumentErrorStatistic.All,
		        Excluded = remoteDocumentErrorStatistic.Excluded,
		        Migrate = remoteDocumentErrorStatistic.Migrate,
		        MigrateWithBlackmarker = remoteDocumentErrorStatistic.MigrateWithBlackmarker,
		        MigrateWithoutRetrieve = remoteDocumentErrorStatistic.MigrateWithoutRetrieve,
		        MigrateOnlyCurrentRevision = remoteDocumentErrorStatistic.MigrateOnlyCurrentRevision,
				NoAction = remoteDocumentErrorStatistic.NoAction
		       };
		   documentStatistics.Details.Add(statistic);
		  }

		  // The totals come straight from the remote object and are not summed from the details,
		  // so they show whatever the service reported.
		  documentStatistics.All = remoteDocumentErrorStatistics.All;
		  documentStatistics.Excluded = remoteDocumentErrorStatistics.Excluded;
		  documentStatistics.Migrate = remoteDocumentErrorStatistics.Migrate;
		  documentStatistics.MigrateWithBlackmarker = remoteDocumentErrorStatistics.MigrateWithBlackmarker;
		  documentStatistics.MigrateWithoutRetrieve = remoteDocumentErrorStatistics.MigrateWithoutRetrieve;
		  documentStatistics.MigrateOnlyCurrentRevision = remoteDocumentErrorStatistics.MigrateOnlyCurrentRevision;
		  documentStatistics.NoAction = remoteDocumentErrorStatistics.NoAction;
		  documentStatistics.EstimatedTimeForMigration = remoteDocumentErrorStatistics.EstimatedTimeForMigration;
		  return documentStatistics;
		 }
	}
}
