/*
 * Exposes activation of the new system as a remote service by forwarding each call to two work
 * items resolved from the injected WorkItem. Both are looked up lazily on first use and cached, so
 * building the service does not require them yet. The two start methods trace non-system failures
 * and rethrow them as RemoteServiceException with their own message ids; all other members pass
 * straight through.
 */
using System;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Service.Extensions.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.MessageIds.MigrationExceptions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Services
{
  [RemoteService(typeof(IActivationService))]
  public class ActivationService : IActivationService
  {
    private readonly WorkItem _workItem;
    private IActivationReportWorkItem _activationReportWorkItem;
    private IActivationWorkItem _activationWorkItem;
    /// <summary>
    /// Resolved from the work item's services on first access and then kept in the field, so each
    /// later call reuses the same instance.
    /// </summary>
    private IActivationReportWorkItem ActivationReportWorkItem => _activationReportWorkItem ?? (_activationReportWorkItem = _workItem.Services.Get<IActivationReportWorkItem>(true));
    private IActivationWorkItem ActivationWorkItem => _activationWorkItem ?? (_activationWorkItem = _workItem.Services.Get<IActivationWorkItem>(true));

    [InjectionConstructor]
    public ActivationService([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    public RemoteActivationReport GetActivationReport()
    {
      // Returns the report the work item currently holds, whereas GetActivationReportFromDb asks
      // the work item to load it from the database.
      return ActivationReportWorkItem.ActivationReport;
    }

    public RemoteActivationReport GetActivationReportFromDb()
    {
      return ActivationReportWorkItem.GetActivationReportFromDb(false);
    }

    public void StartPeldeRelActivation()
    {
      try 
      {
        ActivationWorkItem.StartPeldeRelActivation();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        Tracer.Error("PeldeRel.Migration.Service", ex);
        throw new RemoteServiceException(Dox50005.ExceptionId, ex);
      }
    }

    public void StartPeldeRelActivationWithDeltaMigration()
    {
      try 
      {
        ActivationWorkItem.StartPeldeRelActivationWithDeltaMigration();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        Tracer.Error("PeldeRel.Migration.Service", ex);
        // Same wrapping as the plain start but with Dox50011, so the caller can tell which start
        // failed.
        throw new RemoteServiceException(Dox50011.ExceptionId, ex);
      }
    }

    /// <summary>
    /// Unlike the start methods, this and the remaining calls are not wrapped, so their exceptions
    /// reach the remote layer as thrown.
    /// </summary>
    public void ChangeActivateRequested(string machineName, bool activateRequested)
    {
      ActivationWorkItem.ChangeActivateRequested(machineName, activateRequested);
    }

    public void RestoreLogFiles()
    {
      ActivationWorkItem.RestoreLogFiles();
    }

    public void RestoreMigrationSettings()
    {
      ActivationWorkItem.RestoreMigrationSettings();
    }

    public RemoteDmsClassicUserCollection GetActiveDmsClassicUsers()
    {
      return ActivationWorkItem.GetActiveDmsClassicUsers();
    }

  }
}
