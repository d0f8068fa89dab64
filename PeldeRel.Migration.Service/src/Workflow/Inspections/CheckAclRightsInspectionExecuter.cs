/*
 * Reads the ACL rules and attaches them, converted to remote entries, as the inspection payload.
 * It runs only after "IsUserSynchronized" and "DmsClassicAdminRights" have succeeded. It is
 * skipped when deactivated, after an ARP import, or once a migration or export has started. The
 * result is always Ok and hidden, and ShouldDeleteOldResult is false, so this inspection opts out
 * of deleting its earlier result.
 */
using PeldeRel.Migration.Service.Extensions;

using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System.Collections.Generic;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class CheckAclRightsInspectionExecuter : InspectionExecuter<RemoteInspectionAclRights>
    {
        public override string Key
        {
            get { return "AclRights"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.AclRulesUnknown; }
        }

        public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteCheckAclRightsInspection;

        public override bool ShouldDeleteOldResult => false;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            if (MigrationConfigurationWorkItem.Configuration.DeactivateCheckAclRightsInspection)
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

            // Depends on two earlier inspections having succeeded, so it must come after them in
            // the execution order.
            return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized") && alreadyExecutedInspections.IsInspectionSucceeded("DmsClassicAdminRights");
        }

        public override RemoteInspection Execute()
        {
            return new RemoteInspectionAclRights()
            {
                Key = Key,
                AclRules = GetAclRules().ConvertToRemoteAclEntries(),
                Result = RemoteInspectionResult.Ok,
                Visible = false
            };
        }

        /// <summary>
        /// Reads IsArpImported once into a local and passes it to the service call.
        /// </summary>
        private IList<AclRuleEntry> GetAclRules()
        {
            var isArpImported = IsArpImported;
            return MigrationRequirementsService.GetAclRules(isArpImported);
        }
    }
}
