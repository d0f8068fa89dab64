/*
 * Flags users' missing access rights in the older system as a non-blocking warning during the
 * prerequisite run. The runner asks ShouldBeExecuted with the inspections done so far and, if
 * allowed, calls Execute, which reports under the same key that Key returns.
 */
using System.Linq;
using PeldeRel.Business.Modeling;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Network.Interface;
using PeldeRel.OpCodes;
using PeldeRel.SecurityHandling;
using PeldeRel.SecurityHandling.AccessControlListHandling;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Network.Interfaces;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
  public class MissingAclRightsInspectionExecuter : InspectionExecuter<RemoteInspectionMissingAcls>
  {
    public override string Key => "MissingAclRightsCheck";

    public override RemoteRequirementsState State => RemoteRequirementsState.MissingAclRights;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteMissingAclRightsInspection;

    /// <summary>
    /// Runs only when three things hold: the configuration switch leaves it on, IsArpImported is
    /// false, and no migration or export has started. It also needs the IsUserSynchronized
    /// inspection to have succeeded, so it must be evaluated after that one.
    /// </summary>
    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) => 
      !MigrationConfigurationWorkItem.Configuration.DeactivateMissingAclRightsInspection && 
      !IsArpImported && !IsMigrationOrExportStarted && alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");

    public override RemoteInspection Execute()
    {
      var missingAcls = MigrationRequirementsService.GetMissingAclRights();
      // A non-empty list gives Warning and a visible entry carrying the converted entries. For
      // example, two missing entries yield Warning, Visible true and two remote entries, while an
      // empty list yields Success and a hidden entry.
      return new RemoteInspectionMissingAcls()
      {
        Key = "MissingAclRightsCheck",
        Result = missingAcls.Any() ? RemoteInspectionResult.Warning : RemoteInspectionResult.Success,
        MissingAclEntries = missingAcls.ConvertToRemoteMissingAclEntries(),
        Visible = missingAcls.Any()
      };
    }
  }
}
