/*
 * Checks on BO platforms that every classic DMS area is valid, and splits the areas into valid and
 * invalid lists for display. It is skipped when deactivated, after an ARP import, on non-BO
 * platforms, or once a migration or export has started.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.OpCodes;
using System.Linq;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class BoAreasDmsClassicInspectionExecuter : InspectionExecuter<RemoteInspectionAreasDmsClassic>
    {
        public override string Key
        {
            get { return "BoAreasDmsClassic"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.BoAreaDmsClassicIncorrect; }
        }

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteBoAreasDmsClassicInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            if (MigrationConfigurationWorkItem.Configuration.DeactivateAreasDmsClassicInspection)
            {
                return false;
            }

            if (IsArpImported)
            {
                return false;
            }

            if (!PlatformManager.IsBo)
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
            var areasClassic = MigrationRequirementsService.GetAreasDmsClassic();

            return new RemoteInspectionAreasDmsClassic()
            {
                Key = Key,
                Result = ConvertConditionToResult(areasClassic.Any() && areasClassic.All(x => x.IsValid)),
                AreasClassic = areasClassic.Where(x => x.IsValid).ToList(),
                InvalidAreasClassic = areasClassic.Where(x => !x.IsValid).ToList(),
                Visible = areasClassic.Any(x => !x.IsValid)
            };
        }
    }
}
