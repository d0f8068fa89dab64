// Stands in for the framework's data-element service (Torderel.Framework.Dataelements), which the tray's index mask
// gets from its work item's services.
namespace Torderel.Framework.Dataelements
{
    public interface IDataelementManager
    {
    }
}
