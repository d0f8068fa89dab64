/*
 * Warns when the system-wide import path is too long for the import directory manager.
 * ShouldBeExecuted runs inside a recorder scope and gates the check on the user sync result.
 * Execute reads the path and lets the injected manager judge its length.
 */
using PeldeRel.Base.Interface.OpCodes.Migration.Service;
using PeldeRel.Business.Configuration;
using PeldeRel.Business.Modeling;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow.Inspections;
using PeldeRel.OpCodes;
using PeldeRel.SecurityHandling;
using PeldeRel.SecurityHandling.AccessControlListHandling;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using RemoteInspection = PeldeRel.Migration.ServiceContracts.RemoteInspection;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
  internal class SystemWideImportPathInspectionExecuter : InspectionExecuter<RemoteInspection>
  {
    /// <summary>
    /// Filled in by the object builder, and Execute dereferences it, so the executer must be built
    /// through the container rather than with new.
    /// </summary>
    [ServiceDependency]
    public IImportDirectoryManager ImportDirectoryManager { get; set; }

    public override string Key => "SystemWideImportPathCheck";

    public override RemoteRequirementsState State => RemoteRequirementsState.SystemWideImportPath;

    public override OPCode OpCodeExecuteMethod => InspectionExecuterWorkItemModule.ExecuteSystemWideImportPathInspection;

    public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
    {
      // The scope records the call together with the prior inspections. Each exit passes its
      // boolean back through the scope, so the recorded return value matches what is returned.
      using (var opAct = DmsRecorder.RecordScope(Reasons.BusinessLogic, SystemWideImportPathInspectionExecuterModule.ShouldBeExecuted, $"alreadyExecutedInspections:{alreadyExecutedInspections}"))
      {
        // Once a migration or export has started, the check is skipped outright. Unlike the ACL
        // and area checks, there is no configuration switch or IsArpImported gate here.
        if (IsMigrationOrExportStarted)
        {
          opAct.SetScopeReturnValue(false);
          return false;
        }
        var result = alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");
        return opAct.ReturnValue(result);
      }
    }

    public override RemoteInspection Execute()
    {
      var systemWideImportPath = MigrationRequirementsService.ReadSystemWideImportPath();
      // A path that is too long gives Warning and a visible entry; an acceptable path gives
      // Success and stays hidden.
      var isTooLong = ImportDirectoryManager.IsPathTooLong(systemWideImportPath);
      return new RemoteInspection
      {
        Key = Key,
        Result = isTooLong ? RemoteInspectionResult.Warning : RemoteInspectionResult.Success,
        Visible = isTooLong
      };
    }
  }
}
