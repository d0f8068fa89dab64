// Stand-in for the new DMS: the component's service locator.
namespace PeldeRel.Component
{
    public interface IServiceManager
    {
        T Get<T>(bool ensureExists = false);
    }
}
