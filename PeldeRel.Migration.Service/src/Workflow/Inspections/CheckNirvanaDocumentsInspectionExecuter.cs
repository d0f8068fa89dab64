/*
 * Repairs Nirvana documents as a side effect whenever user synchronization has succeeded, with no
 * configuration switch and no check for a started migration. The returned inspection is always Ok,
 * hidden and collapsed, so it never blocks the requirements check.
 */
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class CheckNirvanaDocumentsInspectionExecuter : InspectionExecuter<RemoteInspection>
    {
        public override string Key
        {
            get { return "NirvanaDocuments"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.NirvanaDocumentsFound; }
        }

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteCheckNirvanaDocumentsInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {            
            return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");
        }

        public override RemoteInspection Execute()
        {
            // The repair runs on every execution; the result does not depend on its outcome.
            MigrationRequirementsService.FixNirvanaDocuments();

            return new RemoteInspection()
            {
                Key = Key,
                Result = RemoteInspectionResult.Ok,
                Visible = false,
                Collapsed = true
            };
        }
    }
}
