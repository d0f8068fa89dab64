/*
 * Trace event kinds whose first six values equal those of Level, plus activity and method start
 * and stop markers with higher values.
 */
namespace PeldeRel.Extensions.Scanning.Processing.Diagnostics
{
    public enum TraceEventType
    {
        None = 0,
        Critical = 1,
        Error = 2,
        Warning = 4,
        Information = 8,
        Verbose = 16,
        ActivityStart = 256,
        ActivityStop = 512,
        MethodStart = 513,
        MethodStop = 514
    }
}
