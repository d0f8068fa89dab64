/*
 * Records and reads user confirmations of migration actions through the confirmations controller,
 * adding the current user id from the user manager where needed. Saves pass the user id in both
 * the general and the user specific variant. Reads pass it only for user specific confirmations,
 * so general confirmations are read without reference to a user. Both services are looked up
 * lazily from the work item on first use.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IConfirmationsManager"/>.
  /// Calls the corresponding controller methods to store confirmations.
  /// </summary>
  [Service(typeof(IConfirmationsManager))]
  public class ConfirmationsManager : IConfirmationsManager
  {
    readonly WorkItem _workItem;
    IConfirmationsController _confirmationsController;
    IUserManager _userManager;

    /// <summary>
    /// Resolved from the work item on first use and cached; the user manager property below works
    /// the same way.
    /// </summary>
    IConfirmationsController ConfirmationsController
    {
      get { return _confirmationsController ?? (_confirmationsController = _workItem.Services.Get<IConfirmationsController>(true)); }
    }

    IUserManager UserManager
    {
      get { return _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true)); }
    }

    [InjectionConstructor]
    public ConfirmationsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    /// <summary>
    /// Saves that the requested migration action is approved.
    /// </summary>
    /// <param name="key">A constant string which identifies the requested action</param>
    /// <param name="isChecked">True if checkbox is checked which means that the action is approved</param>
    public void SaveConfirmation(string key, bool isChecked)
    {
      // The current user id is passed even for the general confirmation, although GetConfirmation
      // later reads by key alone.
      ConfirmationsController.SaveConfirmation(key, isChecked, UserManager.GetUserId());
    }

    /// <summary>
    /// Reads if a migration action is approved.
    /// </summary>
    /// <param name="key">A constant string which identifies the action</param>
    /// <returns>True if action is approved</returns>
    public RemoteExtendedConfirmation GetConfirmation(string key)
    {
      return ConfirmationsController.GetConfirmation(key);
    }

    /// <summary>
    /// Saves that the requested user specific migration action is approved.
    /// </summary>
    /// <param name="key">A constant string which identifies the requested action</param>
    /// <param name="isChecked">True if checkbox is checked which means that the action is approved</param>
    public void SaveConfirmationUserSpecific(string key, bool isChecked)
    {
        // Same key and checkbox state as SaveConfirmation, but sent to the user specific store;
        // the matching read is GetConfirmationUserSpecific with the same key.
        ConfirmationsController.SaveConfirmationUserSpecific(key, isChecked, UserManager.GetUserId());
    }

    /// <summary>
    /// Reads if a user specific migration action is approved.
    /// </summary>
    /// <param name="key">A constant string which identifies the action</param>
    /// <returns>True if action is approved</returns>
    public RemoteExtendedConfirmation GetConfirmationUserSpecific(string key)
    {
      // The user id is taken at call time, so the value read is tied to whichever user is current
      // when this runs.
      return ConfirmationsController.GetConfirmationUserSpecific(key, UserManager.GetUserId());
    }

    /// <summary>
    /// Reads all stored confirmations.
    /// </summary>
    /// <returns>All confirmations</returns>
    public RemoteExtendedConfirmationsCollection GetConfirmations()
    {
        // Returns what the controller delivers, with no filtering by user or key here.
        return ConfirmationsController.GetConfirmations();
    }
  }
}
