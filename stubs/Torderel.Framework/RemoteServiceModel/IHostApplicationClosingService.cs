// Stand-in for the vendor framework's hosting: lets a plug-in end the host process that serves its remote services.
namespace Torderel.Framework.RemoteServiceModel
{
    public interface IHostApplicationClosingService
    {
        void CloseHostingProcess();
    }
}
