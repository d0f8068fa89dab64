// Stand-in for the vendor's helper library: opens a connection handler for a connection the framework's
// IConnectionManager holds under a key.
namespace PeldeRel.HelperLibrary.Interface.Data
{
    public interface IConnectionHandlerBuilder
    {
        IConnectionHandler CreateConnectionHandler(string connectionKey);
    }
}
