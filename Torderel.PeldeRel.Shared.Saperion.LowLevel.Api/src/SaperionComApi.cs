/*
 * Entry of the low-level Saperion API: the application object, the ISaperionApplication registered with the service
 * provider (null where no Saperion client is there).
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public static class SaperionComApi
    {
        public static ISaperionApplication Application
        {
            get { return DmsServiceProvider.GetServiceComponent<ISaperionApplication>(); }
        }
    }
}
