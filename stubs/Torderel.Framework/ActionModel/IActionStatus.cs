// Stand-in for the vendor framework's action status: the status queries one work item answers for an action.
namespace Torderel.Framework.ActionModel
{
    using System;
    using Torderel.Framework.WorkItemModel;

    public interface IActionStatus
    {
        string Key { get; }

        string ActionKey { get; }

        WorkItem WorkItem { get; }

        void AddNewCommandStatus(Action<CommandStatusQueryResult> commandStatus);

        void QueryStatus(CommandStatusQueryResult result);
    }
}
