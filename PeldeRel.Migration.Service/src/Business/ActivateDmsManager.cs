/*
 * Builds, stores and reads per-machine activation states. WriteMachinesToActivateToDb reads the
 * machines with the Dmsstation role from the central configuration inventory and writes one
 * initial state per machine through the controller. GetMachineActivationStates reads the states
 * back and, when no timer is active, reports pending activations as aborted. The other methods
 * pass straight through to the controller. The config manager and the controller are both fetched
 * lazily from the work item's services.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.ConfigDB;
using Torderel.ConfigDB.CentralConfiguration;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
  [Service(typeof (IActivateDmsManager))]
  public class ActivateDmsManager : IActivateDmsManager
  {
    private readonly WorkItem _workItem;
    private IConfigDBManager _configDbManager;
    private IActivateDmsController _activateDmsController;

    private IConfigDBManager ConfigDbManager
    {
      get { return _configDbManager ?? (_configDbManager = _workItem.Services.Get<IConfigDBManager>(true)); }
    }

    private IActivateDmsController ActivateDmsController
    {
      get { return _activateDmsController ?? (_activateDmsController = _workItem.Services.Get<IActivateDmsController>(true)); }
    }

    [InjectionConstructor]
    public ActivateDmsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    public void WriteMachinesToActivateToDb()
    {
      // Any missing link in this chain yields null, and then nothing is written at all.
      IConfigInventory inventory = ConfigDbManager.ConfigDB?
                                                  .GetCentralConfiguration()?
                                                  .Inventory;
      if (inventory == null)
      {
        return;
      }
      IConfigInventoryMachineConfigurationCentral[] dmsstationMachines = inventory.GetMachines(ConfigInventoryMachineRole.Dmsstation);
      RemoteMachineActivationStateCollection remoteMachineActivationStatesCollection = new RemoteMachineActivationStateCollection();

      foreach (IConfigInventoryMachineConfigurationCentral dmsstationMachine in dmsstationMachines)
      {
        RemoteMachineActivationState remoteMachineActivationState = new RemoteMachineActivationState
        {
          Name = dmsstationMachine.MachineName,
          State = (dmsstationMachine.IsInRole(ConfigInventoryMachineRole.Faststation) || dmsstationMachine.IsInRole(ConfigInventoryMachineRole.Server)) ? RemoteActivationState.Activating : RemoteActivationState.CsActive
        };
        remoteMachineActivationStatesCollection.Add(remoteMachineActivationState);
      }
      // The whole collection is written in one call, even when it holds no machines.
      ActivateDmsController.WriteMachinesToActivateToDb(remoteMachineActivationStatesCollection);
    }


    public void InsertIntoMigrationInfos(string fileName, string content)
    {
      ActivateDmsController.InsertIntoMigrationInfos(fileName, content);
    }

    public void RestoreLogFiles(string targetDirectory)
    {
      ActivateDmsController.RestoreLogFiles(targetDirectory);
    }

    public void RestoreMigrationSettings(string targetDirectory)
    {
      ActivateDmsController.RestoreMigrationSettings(targetDirectory);
    }

    /// <summary>
    /// When timerActive is false, every Activating value in State or OriginalState becomes
    /// ActivationAborted on the returned objects. This method writes nothing back.
    /// </summary>
    public RemoteMachineActivationStateCollection GetMachineActivationStates(bool timerActive)
    {
      RemoteMachineActivationStateCollection remoteMachineActivationStatesCollection =
        ActivateDmsController.GetMachineActivationStates();
      if (!timerActive)
      {
        foreach (RemoteMachineActivationState remoteMachineActivationState in
          remoteMachineActivationStatesCollection)
        {
          if (remoteMachineActivationState.State == RemoteActivationState.Activating)
          {
            remoteMachineActivationState.State = RemoteActivationState.ActivationAborted;
          }
          if (remoteMachineActivationState.OriginalState == RemoteActivationState.Activating)
          {
            remoteMachineActivationState.OriginalState = RemoteActivationState.ActivationAborted;
          }
        }
      }
      return remoteMachineActivationStatesCollection;
    }

    public void ChangeActivateRequested(string machineName, bool activateRequested)
    {
      ActivateDmsController.ChangeActivateRequested(machineName, activateRequested);
    }
  }
}
