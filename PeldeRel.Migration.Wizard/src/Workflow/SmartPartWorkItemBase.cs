/*
 * Base for work items that own a single smart part. The smart part is created through the smart
 * part manager on first access to SmartPart, keyed by the derived class's SmartPartKey, and then
 * cached. Actions are delegated to the root's shared action handler work item unless a derived
 * class overrides ExecuteAction.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow;

public abstract class SmartPartWorkItemBase : WorkItemBase, IActionHandler
{
    private ISmartPartManager _smartPartManager;
    private ISmartPart _smartPart;
    private ActionHandlerWorkItem? _actionHandlerWorkItem;
    protected abstract string SmartPartKey { get; }

    protected ISmartPartManager SmartPartManager =>
        _smartPartManager ??= Services.Get<ISmartPartManager>(true);

    protected ActionHandlerWorkItem ActionHandlerWorkItem =>
        _actionHandlerWorkItem ??= RootWorkItem.WorkItems.Get<ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");

    public virtual ISmartPart SmartPart => _smartPart ??= CreateSmartPart();

    private ISmartPart CreateSmartPart()
    {
        // The key is passed for both key arguments, and this work item is passed along with them.
        return SmartPartManager.AddNewSmartPart(SmartPartKey, SmartPartKey, this);
    }

    public virtual void ExecuteAction(string actionKey, object parameter)
    {
        ActionHandlerWorkItem.ExecuteAction(this, actionKey, parameter);
    }
}
