/*
 * Checks whether the current user is synchronised; the ACL, import path and admin rights
 * inspections wait for this result.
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
  public class UserSynchronizedInspectionExecuter : InspectionExecuter<RemoteInspection>
  {
    /// <summary>
    /// The ACL, import path and admin rights checks look up this exact string in the executed
    /// collection, so it must stay in step with them.
    /// </summary>
    public override string Key => "IsUserSynchronized";

    public override RemoteRequirementsState State => RemoteRequirementsState.DoxSync;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteUserSynchronizedInspection;

    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) => true;

    public override RemoteInspection Execute()
    {
      var userSynchronized = MigrationRequirementsService.IsUserSynchronized();
      // Always run and always visible, pass or fail, so the user sync outcome is reported on every
      // pass.
      return new RemoteInspection
      {
        Key = "IsUserSynchronized",
        Result = ConvertConditionToResult(userSynchronized),
        Visible = true
      };
    }
  }
}
