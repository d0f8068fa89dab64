// Stand-in for the vendor framework's action source: a control (menu entry, button) that triggers an action.
namespace Torderel.Framework.ActionModel
{
    public interface IActionSource
    {
        string Key { get; }

        string ActionKey { get; set; }
    }
}
