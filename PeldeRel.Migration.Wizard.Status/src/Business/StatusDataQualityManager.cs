/*
 * Builds the data-quality part of the status view from a single report and reduces it to two
 * flags. Which report is used depends on the last migration state: while the migration is still
 * initialized, a current report is requested; otherwise the result saved by the inspection run is
 * loaded. The three services are resolved from the work item on first use and then kept in their
 * fields.
 */
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Business
{
	[Service(typeof(IStatusDataQualityManager))]
	public class StatusDataQualityManager : IStatusDataQualityManager
	{
		private readonly WorkItem _workItem;

		private IDataQualityManager _dataQualityManager;
		private IDataQualityManager DataQualityManager 
		{ 
			get { return _dataQualityManager ?? (_dataQualityManager = _workItem.Services.Get<IDataQualityManager>(true)); }
		}
		
		private IMigrationLogManager _migrationLogManager;
		private IMigrationLogManager MigrationLogManager 
		{ 
			get { return _migrationLogManager ?? (_migrationLogManager = _workItem.Services.Get<IMigrationLogManager>(true)); }
		}

		private IInspectionsManager _inspectionsManager;
		private IInspectionsManager InspectionsManager 
		{ 
			get { return _inspectionsManager ?? (_inspectionsManager = _workItem.Services.Get<IInspectionsManager>(true)); }
		}

		[InjectionConstructor]
		public StatusDataQualityManager([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;
		}


		public DataQualityStatistic GetStatusDataQualityStatistic()
		{
		    // Initialized takes the report from the data quality manager; any other state loads
		    // the saved inspection result stored under the DataQuality key.
		    var report = (MigrationLogManager.GetLastMigrationState() == Migration.ServiceContracts.RemoteMigrationState.Initialized)
				? DataQualityManager.GetReport()
				: InspectionsManager.LoadInspectionResult<Migration.ServiceContracts.BusinessObjects.RemoteDataQualityReport>("DataQuality");

			// A missing report sets both flags to false. Documents to clean count as present once
			// the important error count is one or more.
			var statistic = new DataQualityStatistic
			{
				IsLastDqToolRunUpToDate = report?.LastRunUpToDate ?? false,
				DocumentsToCleanExistBeforeMigration = (report?.ImportantErrorCount ?? 0) > 0
			};

			return statistic;
		}
	}
}
