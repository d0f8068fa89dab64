/*
 * Logs a message at information level, records the value as the traced method's return value and
 * hands it back, so one return statement does all three.
 */
using Torderel.Framework.Diagnostics;

namespace Torderel.Ddma.Links.Interface
{
    public static class TracerExtension
    {
        public static T Result<T>(this IMethodTrace methodTrace, T result, string traceCategory, string message)
        {
            Tracer.Information(traceCategory, message);
            Tracer.SetMethodReturnValue(methodTrace, result);
            return result;
        }
    }
}
