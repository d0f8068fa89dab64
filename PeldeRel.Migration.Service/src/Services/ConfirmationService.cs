/*
 * Remote service through which clients store and read confirmation flags by key, either shared or
 * per user. Each call runs inside a recorder scope. Non-system failures are traced and converted
 * into RemoteServiceException with an operation-specific message id, while system exceptions
 * propagate unchanged. Shared saves go through the migration execution work item, but every read
 * and the per-user save go through the confirmations manager; both are resolved lazily from the
 * injected WorkItem and cached.
 */
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Service.Extensions.ExtensionTypes;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.MessageIds.MigrationExceptions;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Services
{
  [RemoteService(typeof(IConfirmationService))]
  public class ConfirmationService : IConfirmationService
  {
    private readonly WorkItem _workItem;
    private IConfirmationsManager _confirmationsManager;
    private IMigrationExecutionWorkItem _migrationExecutionWorkItem;

    /// <summary>
    /// Resolved on first use rather than in the constructor, so construction does not depend on
    /// these components; later calls reuse the cached instance.
    /// </summary>
    private IConfirmationsManager ConfirmationsManager =>
      _confirmationsManager ?? (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));
    private IMigrationExecutionWorkItem MigrationExecutionWorkItem =>
      _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = _workItem.Services.Get<IMigrationExecutionWorkItem>(true));

    [InjectionConstructor]
    public ConfirmationService([ServiceDependency] WorkItem workItem)
    {
      // The scope covers only the assignment; no dependency is resolved here.
      using (var opAct = new RecorderScope(Reasons.BusinessLogic, ConfirmationServiceModule.Constructor))
      {
        _workItem = workItem;
      }
    }

    public void SaveConfirmation(string key, bool isChecked)
    {
      using (var opAct = new RecorderScope(Reasons.BusinessLogic, ConfirmationServiceModule.SaveConfirmation))
      {
        try
        {
          // The shared save goes through the migration execution work item, while GetConfirmation
          // reads through the confirmations manager.
          MigrationExecutionWorkItem.SaveConfirmation(key, isChecked);
        }
        catch (System.Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration.Service", ex);
          // Dox50003 marks a failed shared save; the read and per-user calls use their own ids:
          // 50004, 50012 and 50013.
          throw new RemoteServiceException(Dox50003.ExceptionId, ex);
        }
      }
    }

    public RemoteExtendedConfirmation GetConfirmation(string key)
    {
      using (var opAct = new RecorderScope(Reasons.BusinessLogic, ConfirmationServiceModule.GetConfirmation))
      {
        try
        {
          // Returns the manager's result unchanged, whatever it yields for the given key.
          return ConfirmationsManager.GetConfirmation(key);
        }
        catch (System.Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration.Service", ex);
          throw new RemoteServiceException(Dox50004.ExceptionId, ex);
        }
      }
    }

    public void SaveConfirmationUserSpecific(string key, bool isChecked)
    {
      using (var opAct = new RecorderScope(Reasons.BusinessLogic, ConfirmationServiceModule.SaveConfirmationUserSpecific))
      {
        try
        {
          // Unlike the shared save, the per-user save goes straight to the confirmations manager.
          ConfirmationsManager.SaveConfirmationUserSpecific(key, isChecked);
        }
        catch (System.Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration.Service", ex);
          throw new RemoteServiceException(Dox50012.ExceptionId, ex);
        }
      }
    }

    public RemoteExtendedConfirmation GetConfirmationUserSpecific(string key)
    {
      using (var opAct = new RecorderScope(Reasons.BusinessLogic, ConfirmationServiceModule.GetConfirmationUserSpecific))
      {
        try
        {
          // Reads the per-user flag for the key from the confirmations manager; non-system
          // failures map to Dox50013.
          return ConfirmationsManager.GetConfirmationUserSpecific(key);
        }
        catch (System.Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration.Service", ex);
          throw new RemoteServiceException(Dox50013.ExceptionId, ex);
        }
      }
    }
  }
}
