/*
 * Collects the areas of the older system and splits them into valid and invalid ones for the
 * client. It is skipped when switched off in configuration, when IsArpImported is set, on the IsBo
 * platform, or once migration or export has begun.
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
  public class AreasDmsClassicInspectionExecuter : InspectionExecuter<RemoteInspectionAreasDmsClassic>
  {
    public override string Key => "AreasDmsClassic";

    public override RemoteRequirementsState State => RemoteRequirementsState.AreasDmsClassic;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteAreasDmsClassicInspection;

    /// <summary>
    /// Unlike the ACL and admin rights checks, it does not wait for user synchronisation.
    /// </summary>
    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections) => !(
      MigrationConfigurationWorkItem.Configuration.DeactivateAreasDmsClassicInspection || 
      IsArpImported || PlatformManager.IsBo || IsMigrationOrExportStarted);

    public override RemoteInspection Execute()
    {
      var areas = MigrationRequirementsService.GetAreasDmsClassic();
      // Passes only when at least one area exists and all are valid. For example, three areas with
      // one invalid give a failed condition, two valid areas, one invalid area and a visible
      // entry. An empty list also fails the condition yet stays hidden, since Visible looks only
      // for invalid areas.
      return new RemoteInspectionAreasDmsClassic
      {
        Key = "AreasDmsClassic",
        Result = ConvertConditionToResult(areas.Any() && areas.All(x => x.IsValid)),
        AreasClassic = areas.Where(x => x.IsValid).ToList(),
        InvalidAreasClassic = areas.Where(x => !x.IsValid).ToList(),
        Visible = areas.Any(x => !x.IsValid)
      };
    }
  }
}
