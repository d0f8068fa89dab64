// Stand-in for the vendor framework's action context: a set of action targets and statuses that take part while the
// context is active.
namespace Torderel.Framework.ActionModel
{
    using System.Collections.Generic;
    using Torderel.Framework.WorkItemModel;

    public interface IActionContext
    {
        string Name { get; }

        bool IsActive { get; }

        IEnumerable<IActionTarget> ActionTargets { get; }

        IEnumerable<IActionStatus> ActionStatuses { get; }

        void Activate();

        void Deactivate();

        IActionTarget GetActionTarget(string key);

        IActionTarget AddNewActionTarget(string key, string actionKey, WorkItem workItem);

        void RemoveActionTarget(IActionTarget target);

        IActionStatus GetActionStatus(string key);

        IActionStatus AddNewActionStatus(string key, string actionKey, WorkItem workItem);

        void RemoveActionStatus(IActionStatus status);
    }
}
