/*
 * Checks that the current user holds admin rights in the older system, reporting under
 * DmsClassicAdminRights once user synchronisation has passed.
 */
using PeldeRel.Business.Modeling;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Network.Interface;
using PeldeRel.OpCodes;
using PeldeRel.SecurityHandling;
using PeldeRel.SecurityHandling.AccessControlListHandling;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Network.Interfaces;
using RemoteInspection = PeldeRel.Migration.ServiceContracts.RemoteInspection;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
  public class UserHasAdminRightsInspectionExecuter : InspectionExecuter<RemoteInspection>
  {
    public override string Key => "DmsClassicAdminRights";

    public override RemoteRequirementsState State => RemoteRequirementsState.DmsClassicAdminRights;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteUserHasAdminRightsInspection;

    /// <summary>
    /// Depends on the IsUserSynchronized key, so if that inspection has not succeeded this check is
    /// skipped.
    /// </summary>
    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) =>
      alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");

    public override RemoteInspection Execute()
    {
      var userHasAdminRights = MigrationRequirementsService.HasAdminRights();
      // Sets only Key and Result; the boolean is mapped by ConvertConditionToResult, and Visible
      // is not touched here.
      return new RemoteInspection
      {
        Key = "DmsClassicAdminRights",
        Result = ConvertConditionToResult(userHasAdminRights)
      };
    }
  }
}
