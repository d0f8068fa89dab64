/*
 * The installed components the DMS code asks the config DB about (by these names).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum DmsComponentId
    {
        K0005199,
        SpDms,
        SpDmsProBau,
        SaperionInterfaceLowLevelApi,
        AppComponents_OfficeIntegration,
        DmsAdapter,
        DmsOrchestrationService,
        Entrakte,
        Interfacetest
    }
}
