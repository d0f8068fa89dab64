// Stand-in for the vendor framework's action model: marks a class whose [ActionTarget]/[ActionStatus] methods form an
// action context of the named level, activated through the topic "topic://IActionManager/ActivateActionContext".
namespace Torderel.Framework.ActionModel
{
    using System;

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ActionContextAttribute : Attribute
    {
        public ActionContextAttribute(string level)
        {
            this.Level = level;
        }

        public string Level { get; }
    }
}
