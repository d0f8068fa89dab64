// Stand-in for the vendor framework's action model: a method of an action context run when the action executes.
namespace Torderel.Framework.ActionModel
{
    using System;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ActionTargetAttribute : Attribute
    {
        public ActionTargetAttribute(string actionKey)
        {
            this.ActionKey = actionKey;
        }

        public string ActionKey { get; }
    }
}
