/*
 * The recorder's reasons by the module that records: the configuration tool's work items record their
 * scopes under KonfigToolWorkflowModule, the technical reason its other work items name directly.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.DataExchange
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public static class RecorderModule
    {
        public static readonly Reasons KonfigToolWorkflowModule = Reasons.Technical;
    }
}
