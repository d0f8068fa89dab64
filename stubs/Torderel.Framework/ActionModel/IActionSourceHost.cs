// Stand-in for the vendor framework's action source host: the action sources of a window; inactive, its sources
// trigger nothing.
namespace Torderel.Framework.ActionModel
{
    public interface IActionSourceHost
    {
        bool IsActive { get; set; }

        IActionSource GetActionSource(string key);

        IActionSource AddNewActionSource(string key);
    }
}
