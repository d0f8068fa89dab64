/*
 * The test console's benchmark tracing: the plug-in's benchmark interface, served by the console itself so that the
 * timings it takes show on the console.
 */
namespace Torderel.ZUGFeRD.TestConsole.Tracing
{
    public interface IBenchmarkTraceService : Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService
    {
    }
}
