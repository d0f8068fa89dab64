/*
 * Starts the document ACL check in the requirements service once user synchronization and classic
 * DMS admin rights have been confirmed. It is skipped when deactivated, after an ARP import, or
 * once a migration or export has started. The returned inspection is always Ok and hidden, and is
 * built right after StartCheckDocuAcls returns, so it does not carry any result of the check.
 */
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
    public class CheckDocumentAclsInspectionExecuter : InspectionExecuter<RemoteInspection>
    {
        public override string Key
        {
            get { return "DocumentAcls"; }
        }

        public override RemoteRequirementsState State
        {
            get { return RemoteRequirementsState.DocuAclsUnknown; }
        }

        public override Torderel.Framework.Diagnostics.RealTimeTracing.OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteCheckDocumentAclsInspection;

        public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
        {
            if (MigrationConfigurationWorkItem.Configuration.DeactivateDocuAclInspection)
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

            // Both prerequisite inspections must already have succeeded; otherwise this inspection
            // is not run.
            return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized") && alreadyExecutedInspections.IsInspectionSucceeded("DmsClassicAdminRights");
        }

        public override RemoteInspection Execute()
        {
            CheckDocumentAcls();

            // The Ok result is set unconditionally; it does not depend on what CheckDocumentAcls
            // found.
            return new RemoteInspection()
            {
                Key = Key,
                Result = RemoteInspectionResult.Ok,
                Visible = false
            };
        }

        private void CheckDocumentAcls()
        {
            MigrationRequirementsService.StartCheckDocuAcls();
        }
    }
}
