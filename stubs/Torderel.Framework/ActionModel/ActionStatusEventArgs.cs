// Stand-in for the vendor framework's action status event data: the action and its queried status.
namespace Torderel.Framework.ActionModel
{
    using System;

    public class ActionStatusEventArgs : EventArgs
    {
        public ActionStatusEventArgs(string actionKey, CommandStatusQueryResult status)
        {
            this.ActionKey = actionKey;
            this.Status = status;
        }

        public string ActionKey { get; }

        public CommandStatusQueryResult Status { get; }
    }
}
