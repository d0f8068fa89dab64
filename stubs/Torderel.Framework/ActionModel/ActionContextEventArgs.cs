// Stand-in for the vendor framework's action model: asks the action manager to activate (or deactivate) an object marked
// [ActionContext]; exclusive deactivates the other contexts of its level.
namespace Torderel.Framework.ActionModel
{
    using System;

    public class ActionContextEventArgs : EventArgs
    {
        public ActionContextEventArgs(object actionContext, bool activate, bool exclusive)
        {
            this.ActionContext = actionContext;
            this.Activate = activate;
            this.Exclusive = exclusive;
        }

        public object ActionContext { get; }

        public bool Activate { get; }

        public bool Exclusive { get; }
    }
}
