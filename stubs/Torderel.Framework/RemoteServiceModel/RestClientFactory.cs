// Stand-in for the vendor framework's REST client factory: a plain HttpClient whose base address is the scope where the
// scope is an absolute URL (no sign-in: the vendor's identity service is not here).
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using System.Net.Http;

    internal sealed class RestClientFactory : IRestClientFactory
    {
        public HttpClient GetClient(string scope)
        {
            var client = new HttpClient();
            if (Uri.TryCreate(scope, UriKind.Absolute, out var baseAddress))
            {
                client.BaseAddress = baseAddress;
            }

            return client;
        }
    }
}
