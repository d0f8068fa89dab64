// Stand-in for the framework's crosscut repository: the objects the steps of one request share.
namespace Torderel.Framework.ServiceBus.Crosscut
{
    public interface IRepository
    {
        void Store(object content);

        T GetSingularContent<T>();

        bool TryGetSingularContent<T>(out T content);
    }
}
