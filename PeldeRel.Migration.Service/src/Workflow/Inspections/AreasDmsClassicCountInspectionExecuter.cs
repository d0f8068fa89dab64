/*
 * Checks whether the number of classic DMS areas stays within the allowed limit before migrating,
 * reporting MaxAreasViolation when it does not. The check is skipped when it is deactivated in
 * configuration, after an ARP import, or once a migration or export has started. When the check
 * runs, it adds the RA area count only if the Anwalt license check succeeds and Anwalt is not
 * installed, and it compares the sum with 8.
 */
using PeldeRel.Base.Interface.Business.Licensing;
using PeldeRel.Migration.Service.Workflow;
using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class AreasDmsClassicCountInspectionExecuter : InspectionExecuter<RemoteInspection>
    {
        public override string Key
        {
            get { return "AreasDmsClassicCount"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.MaxAreasViolation; }
        }

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteAreasDmsClassicCountInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            if (MigrationConfigurationWorkItem.Configuration.DeactivateAreasDmsClassicCountInspection)
            {
                return false;
            }

            if (IsArpImported)
            {
                return false;
            }

            if (IsMigrationOrExportStarted)
            {
                return false;
            }

            return true;
        }

        public override RemoteInspection Execute()
        {
            var classicDmsCount = 0;

            var state = MigrationRequirementsService.CheckAnwaltLicense();
            var anwaltInstalled = MigrationRequirementsService.IsAnwaltInstalled();

            // The RA classic area count is only included when the license check passes and Anwalt
            // is not installed; otherwise it stays 0.
            if (state.Success && !anwaltInstalled)
            {
                classicDmsCount = MigrationRequirementsService.GetRaAreaDmsClassic();
            }

            // Example: 6 areas plus 3 RA areas gives 9, which is more than 8, so the result fails
            // and becomes visible; 5 plus 3 passes and stays hidden.
            var isValidAreasClassic = MigrationRequirementsService.GetAreasDmsClassicCount() + classicDmsCount <= 8;
            return new RemoteInspection()
            {
                Key = Key,
                Result = ConvertConditionToResult(isValidAreasClassic),
                Visible = !isValidAreasClassic
            };
        }
    }
}
