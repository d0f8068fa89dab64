/*
 * Reports whether the DMS has any unsupported areas, as one inspection of the migration
 * requirements workflow. Execute asks MigrationRequirementsService for the entries and turns their
 * presence into a failing, visible result.
 */
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System.Linq;
using PeldeRel.Migration.Service.Extensions;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class UnsupportedAreaInspectionExecuter : InspectionExecuter<RemoteInspection>
    {
        public override string Key => "UnsupportedAreaDms";

        public override RemoteRequirementsState State => RemoteRequirementsState.UnsupportedAreas;

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteUnsupportedAreaInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            // Runs no matter which inspections have already been executed.
            return true;
        }

        public override RemoteInspection Execute()
        {
            var unsupportedAreaEntries = MigrationRequirementsService.GetUnsupportedAreaDms();

            // With no entries the condition is true and the result is hidden; with one or more
            // entries the condition is false and the result is shown.
            return new RemoteInspection
            {
                Key = "UnsupportedAreaDms",
                Result = ConvertConditionToResult(!unsupportedAreaEntries.Any()),
                Visible = unsupportedAreaEntries.Any()
            };
        }
    }
}
