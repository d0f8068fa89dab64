// Stand-in for the vendor framework's action target: the commands one work item runs for an action.
namespace Torderel.Framework.ActionModel
{
    using System;
    using Torderel.Framework.WorkItemModel;

    public interface IActionTarget
    {
        string Key { get; }

        string ActionKey { get; }

        WorkItem WorkItem { get; }

        void AddNewCommand(Action command);

        void Execute();
    }
}
