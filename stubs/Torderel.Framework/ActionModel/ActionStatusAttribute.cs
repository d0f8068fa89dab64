// Stand-in for the vendor framework's action model: a method of an action context (taking a CommandStatusQueryResult)
// asked for the action's status.
namespace Torderel.Framework.ActionModel
{
    using System;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ActionStatusAttribute : Attribute
    {
        public ActionStatusAttribute(string actionKey)
        {
            this.ActionKey = actionKey;
        }

        public string ActionKey { get; }
    }
}
