/*
 * Reports migration progress for the status view, using the scheduler settings file and the
 * migration logger. The file path under the active data path is built, and the settings are read,
 * once in the constructor, so an existing instance does not see later changes to the file.
 * Document counts and the estimated time come from those settings, while error and
 * changed-document counts come from the logger.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Business
{
	[Service(typeof(IStatusMigrationStatisticsManager))]
	public class StatusMigrationStatisticsManager : IStatusMigrationStatisticsManager
	{
		private readonly WorkItem _workItem;

		private ISystemManager _systemManager;
		private ISystemManager SystemManager 
		{ 
			get { return _systemManager ?? (_systemManager = _workItem.Services.Get<ISystemManager>(true)); }
		}

		private IMigrationLogger _migrationLogger;
		private IMigrationLogger MigrationLogger
		{
			get { return _migrationLogger ?? (_migrationLogger = _workItem.Services.Get<IMigrationLogger>(true)); }
		}

		private string SettingsPath { get; }
		private string ImportPath { get; }

		private const string SchedulerSettingsFileName = "SchedulerSettings.xml";
		private string SchedulerSettingsFile { get; }

		private Migration.Workflow.ISchedulerSettings SchedulerSettingsFromXml { get; }
		/// <summary>
		/// The end time is formatted with German conventions, so the general pattern G gives
		/// day.month.year followed by a 24-hour time.
		/// </summary>
		private readonly DateTimeFormatInfo dateTimeFormat = new CultureInfo("de-DE").DateTimeFormat;

		[InjectionConstructor]
		public StatusMigrationStatisticsManager([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;

			// The settings file resolves to
			// ActiveDataPath\import\MigrationSettings\SchedulerSettings.xml.
			ImportPath = Path.Combine(SystemManager.ActiveDataPath, "import");
			SettingsPath = Path.Combine(ImportPath, "MigrationSettings");
			SchedulerSettingsFile = Path.Combine(SettingsPath, SchedulerSettingsFileName);
			SchedulerSettingsFromXml = Migration.Workflow.SchedulerSettings.ReadSchedulerSettings(SchedulerSettingsFile);
		}


		public MigrationStatistic GetStatusMigrationStatistics()
		{
			var statistic = new MigrationStatistic();

			// Missing settings return null rather than an empty statistic, so callers have to
			// handle the absent result.
			if (SchedulerSettingsFromXml == null)
			{
				return null;
			}

			var days = SchedulerSettingsFromXml.GetEstimatedTime().Days;
			var hours = SchedulerSettingsFromXml.GetEstimatedTime().Hours;
			var minutes = SchedulerSettingsFromXml.GetEstimatedTime().Minutes;
			var seconds = SchedulerSettingsFromXml.GetEstimatedTime().Seconds;

			statistic.CountOfDocumentsToMigrate = SchedulerSettingsFromXml.GetStatistics().TotalDocumentsToMigrate;
			statistic.CountOfMigratedDocuments = SchedulerSettingsFromXml.GetStatistics().CurrentDocumentCountDms;
			// Only days, hours and minutes appear in this text; the seconds are used only for the
			// end time.
			statistic.EstimatedRemainingTime = $"Tage:{days} Stunden:{hours} Minuten:{minutes}";
			var remainingTime = new TimeSpan(days, hours, minutes, seconds);
			statistic.EstimatedEndTime = remainingTime > TimeSpan.Zero ? (DateTime.Now + remainingTime).ToString("G", dateTimeFormat) : null;

			// A missing logger or error list counts as 0.
			statistic.CountOfErrorDocuments = MigrationLogger?.DocumentErrorList?.Count ?? 0;
			// Each document is counted once however many change entries it has; for example, three
			// entries for two UniqueDocId values give 2. A null logger skips the whole chain and
			// gives 0.
			statistic.CountOfChangedDocuments = MigrationLogger?.GetDocumentChangedListFilteredForUi().Select(x => x.UniqueDocId).Distinct().Count() ?? 0;

			return statistic;
		}
	}
}
