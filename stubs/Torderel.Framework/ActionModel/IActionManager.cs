// Stand-in for the vendor framework's action manager: the actions, the context levels, and the routing of an action to
// the targets and statuses of the active contexts.
namespace Torderel.Framework.ActionModel
{
    using Torderel.Framework.WorkItemModel;

    public interface IActionManager
    {
        IAction GetAction(string key);

        IAction AddNewAction(string key);

        IActionContextLevel GetActionContextLevel(string name);

        IActionContextLevel AddNewActionContextLevel(string name);

        void UpdateActionTargetRoutes(WorkItem workItem);

        void UpdateActionStatusRoutes(WorkItem workItem);

        /// <summary>Asks the status of every action; raises StatusChanged for each.</summary>
        void QueryStatus();

        /// <summary>Asks the status of the one action; raises StatusChanged for it.</summary>
        void QueryStatus(IAction action);

        /// <summary>Asks the status of each action an activated [ActionContext] object has a status for.</summary>
        void QueryStatus(object actionContext);

        /// <summary>Makes an action source host under the key and registers it in the work item (items and services).</summary>
        IActionSourceHost AddNewActionSourceHost(string key, WorkItem workItem);

        event System.EventHandler<ActionStatusEventArgs> StatusChanged;
    }
}
