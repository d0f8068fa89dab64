/*
 * Verifies that the installed version of the older system is one the migration accepts, reporting
 * the outcome under the DmsVersion key.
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
  public class DmsClassicVersionInspectionExecuter : InspectionExecuter<RemoteInspection>
  {
    public override string Key => "DmsVersion";

    public override RemoteRequirementsState State => RemoteRequirementsState.DmsVersion;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteDmsClassicVersionInspection;

    /// <summary>
    /// Unconditional: neither configuration, import state nor earlier inspections can skip it.
    /// </summary>
    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) => true;

    public override RemoteInspection Execute()
    {
      var dmsClassicVersionVersionFound = MigrationRequirementsService.IsValidDmsClassicVersion();

      // Only Key and Result are set, so Visible keeps whatever value RemoteInspection starts with.
      // Unlike most checks here, it is not toggled by the outcome.
      return new RemoteInspection
      {
        Key = Key,
        Result = ConvertConditionToResult(dmsClassicVersionVersionFound)
      };
    }
  }
}
