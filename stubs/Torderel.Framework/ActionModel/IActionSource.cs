// Stand-in for the vendor framework's action source: a control (menu entry, button) that triggers an action.
namespace Torderel.Framework.ActionModel
{
    public interface IActionSource
    {
        string Key { get; }

        string ActionKey { get; set; }

        /// <summary>Keeps the control's property set to the named property of the action's status.</summary>
        void AddNewActionStatusBinding(object control, string controlProperty, string statusProperty);

        /// <summary>Runs the action whenever the control raises the event.</summary>
        void AddNewActionTargetBinding(object control, string eventName);
    }
}
