/*
 * The level of one recorded line as an environment tracer receives it.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing
{
    public enum RecordLevel
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Verbose = 4
    }
}
