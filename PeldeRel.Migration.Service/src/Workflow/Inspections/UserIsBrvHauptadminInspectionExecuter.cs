/*
 * Checks whether the current user is BrvHauptadmin, as a prerequisite with no dependency on other
 * inspections.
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
  public class UserIsBrvHauptadminInspectionExecuter : InspectionExecuter<RemoteInspection>
  {
    public override string Key => "IsBrvHauptadmin";

    public override RemoteRequirementsState State => RemoteRequirementsState.BrvHauptadmin;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteIsBrvHauptadmin;

    /// <summary>
    /// Always runs, regardless of earlier results or migration state, so it does not wait for the
    /// user sync check.
    /// </summary>
    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) => true;

    public override RemoteInspection Execute()
    {
      // The boolean becomes the result through ConvertConditionToResult. The entry is shown only
      // when the check fails, so a passing user never sees it.
      var isBrvHauptadmin = MigrationRequirementsService.IsBrvHauptadmin();
      return new RemoteInspection
      {
        Key = "IsBrvHauptadmin",
        Result = ConvertConditionToResult(isBrvHauptadmin),
        Visible = !isBrvHauptadmin
      };
    }
  }
}
