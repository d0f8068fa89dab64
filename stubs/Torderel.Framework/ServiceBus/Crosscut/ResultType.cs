// Stand-in for the framework's crosscut result kinds.
namespace Torderel.Framework.ServiceBus.Crosscut
{
    public enum ResultType
    {
        Ok,
        Success,
        Information,
        Info = Information,
        Warning,
        Failure,
        Error
    }
}
