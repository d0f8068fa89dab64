/*
 * Collects the ACL group members from the source system as data for later steps; it does not judge
 * them. It runs only after the "IsUserSynchronized" and "DmsClassicAdminRights" inspections have
 * succeeded, so it depends on their order. It is also skipped when group analysis is turned off in
 * configuration or once a migration or export has started. The result is always Ok and hidden.
 */
using PeldeRel.Migration.Service.Extensions;

using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class CheckAclGroupsInspectionExecuter : InspectionExecuter<RemoteInspectionCheckAclGroups>
    {
        public override string Key
        {
            get { return "CheckAclGroups"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.AclGroupsUnknown; }
        }

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteCheckAclGroupsInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            if (MigrationConfigurationWorkItem.Configuration.SkipAnalyseGroups)
            {
                return false;
            }

            if (IsMigrationOrExportStarted)
            {
                return false;
            }

            // Both prerequisite inspections must already appear as succeeded in the collection;
            // otherwise this inspection is not run.
            return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized") && alreadyExecutedInspections.IsInspectionSucceeded("DmsClassicAdminRights");
        }

        public override RemoteInspection Execute()
        {
            return new RemoteInspectionCheckAclGroups()
            {
                Key = Key,
                Result = RemoteInspectionResult.Ok,
                AclGroups = MigrationRequirementsService.GetGroupMembers(),
                Visible = false
            };
        }
    }
}
