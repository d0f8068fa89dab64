/*
 * Hands out the HTTP client of an online tray source, renewed when it has grown too old. Written from its
 * implementation in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Interface
{
    using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest;

    public interface IHttpClientManager
    {
        ExtendedHttpClient GetHttpClient();
    }
}
