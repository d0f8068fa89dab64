// Stand-in for the vendor framework's environment manager: the installed components of this machine by id.
namespace Torderel.Framework.Environment
{
    public interface IEnvironmentManager
    {
        /// <summary>The component of the id ("K0005210"); one that is not installed answers IsSuccessfullyInstalled()
        /// false.</summary>
        IComponent GetComponent(string componentId);
    }
}
