// Stand-in for the vendor framework's REST client factory: an HTTP client for a service scope (the scope's base URL).
namespace Torderel.Framework.RemoteServiceModel
{
    using System.Net.Http;

    public interface IRestClientFactory
    {
        HttpClient GetClient(string scope);
    }
}
