/*
 * Turns the inspections last stored in the database into display items for the status view, and
 * can run the inspections again. A child inspection work item is created on first access and
 * reused for both loading and executing. Each visible inspection is matched to its text entry by
 * key, and its caption depends on whether the result was successful. Disk space inspections also
 * carry their three sizes as readable strings.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Interface.Business;

namespace PeldeRel.Migration.Wizard.Status.Business
{
	[Service(typeof(IStatusInspectionsManager))]
	public class StatusInspectionsManager : IStatusInspectionsManager
	{
		private readonly WorkItem _workItem;

		private IMigrationRequirementsService _migrationRequirementsService;
		private IMigrationRequirementsService MigrationRequirementsService
		{
			get { return _migrationRequirementsService ?? (_migrationRequirementsService = _workItem.Services.Get<IMigrationRequirementsService>(true)); }
		}

		private InspectionWorkItem _inspectionWorkItem;
		private InspectionWorkItem InspectionWorkItem
		{
			// The work item is added under the injected work item only on first access, so loading
			// and executing always use the same instance.
			get { return _inspectionWorkItem ?? (_inspectionWorkItem = CreateInspectionHandlerWorkItem()); }
		}

		private ITextsManager _textsManager;
		private ITextsManager TextsManager
		{
			get { return _textsManager ?? (_textsManager = _workItem.Services.Get<ITextsManager>()); }
		}

		[InjectionConstructor]
		public StatusInspectionsManager([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;
		}


		public List<Inspection> GetStatusInspections()
		{
			var statusInspections = new List<Inspection>();
			// The texts are read once per call and then searched for every inspection in the loop
			// below.
			var inspectionContent = TextsManager.GetInspectionsContent();

			foreach (var inspection in GetInspectionHandlers())
			{
				// The match may be null. GetInspectionItemCaption reads its members directly, so
				// every visible inspection needs a text entry with the same key.
				var inspectionItem = inspectionContent.Inspections.FirstOrDefault(x => x.Key == inspection.Key);

				//RemoteInspectionDiskSpace
				if (inspection is RemoteInspectionDiskSpace diskSpaceInspection)
				{
					var statusInspection = new InspectionDiskSpace
					{
						Key = diskSpaceInspection.Key,
						DisplayName = GetInspectionItemCaption(inspectionItem, diskSpaceInspection.Result),
						Result = diskSpaceInspection.Result.ToString(),
						TotalDiskSpace = diskSpaceInspection.TotalDiskSpace.ConvertToPrettySizeString(),
						CurrentUsedDiskSpace = diskSpaceInspection.CurrentUsedDiskSpace.ConvertToPrettySizeString(),
						FinishedUsedDiskSpace = diskSpaceInspection.FinishedUsedDiskSpace.ConvertToPrettySizeString()
					};
					statusInspections.Add(statusInspection);

					// A disk space inspection is complete at this point, and continuing keeps it
					// from being added a second time as a plain inspection.
					continue;
				}

				//RemoteInspection
				var statusInspectionRes = new Inspection
				{
					Key = inspection.Key,
					DisplayName = GetInspectionItemCaption(inspectionItem, inspection.Result),
					Result = inspection.Result.ToString()
				};
				statusInspections.Add(statusInspectionRes);
			}

			return statusInspections;
		}

		public void ExecuteInspections()
		{
			// This only runs the inspections. GetStatusInspections gets its list separately,
			// through LoadInspectionsFromDb.
			InspectionWorkItem.ExecuteInspections();
		}

		private InspectionWorkItem CreateInspectionHandlerWorkItem()
		{
			return _workItem.WorkItems.AddNew<InspectionWorkItem>();		
		}

		private RemoteInspectionsCollection GetInspectionHandlers()
		{
			// Loading has to come first so that LastExecutedInspections holds the stored results
			// before they are filtered down to the visible ones.
			InspectionWorkItem.LoadInspectionsFromDb();
			return InspectionWorkItem.LastExecutedInspections.Values.GetVisibleInspections();
		}

		private string GetInspectionItemCaption(InspectionItem inspectionContent, RemoteInspectionResult inspectionResult)
		{
			// Only Successful uses the success caption. Every other result gets the failed
			// caption, and a missing caption gives null.
			if (inspectionResult == RemoteInspectionResult.Successful)
			{
				return inspectionContent.Success?.Caption;
			}
			else
			{
				return inspectionContent.Failed?.Caption;
			}
		}
	}
}
