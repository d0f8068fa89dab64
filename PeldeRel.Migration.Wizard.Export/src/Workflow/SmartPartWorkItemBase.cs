/*
 * Base for work items that own one smart part: the part is created on first access from
 * SmartPartKey and then cached. Actions that subclasses do not handle go to the shared
 * ActionHandlerWorkItem in the root work item.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  public abstract class SmartPartWorkItemBase : WorkItemBase, IActionHandler
  {
    #region Fields

    private ISmartPartManager _smartPartManager;
    private ISmartPart _smartPart;
    private ActionHandlerWorkItem _actionHandlerWorkItem;

    #endregion

    #region Properties
    protected abstract string SmartPartKey { get; }

    protected ISmartPartManager SmartPartManager => _smartPartManager ??= Services.Get<ISmartPartManager>(true);
    protected ActionHandlerWorkItem ActionHandlerWorkItem => _actionHandlerWorkItem ??= RootWorkItem.WorkItems.Get<ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");

    /// <summary>
    /// Created once on first access; later calls return the same instance.
    /// </summary>
    public virtual ISmartPart SmartPart => _smartPart ??= CreateSmartPart();

    private ISmartPart CreateSmartPart()
    {
      return SmartPartManager.AddNewSmartPart(SmartPartKey, SmartPartKey, this);
    }

    #endregion

    #region IActionHandler

    /// <summary>
    /// Subclasses override this to handle their own action keys and pass all others here.
    /// </summary>
    public virtual void ExecuteAction(string actionKey, object parameter)
    {
      ActionHandlerWorkItem.ExecuteAction(this, actionKey, parameter);
    }

    #endregion
  }
}
