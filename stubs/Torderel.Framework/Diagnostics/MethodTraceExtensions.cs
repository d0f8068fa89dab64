// Stand-in for the vendor framework's short form of setting a traced method's return value on its trace handle.
namespace Torderel.Framework.Diagnostics
{
    public static class MethodTraceExtensions
    {
        public static void SetReturnValue(this IMethodTrace methodTrace, object returnValue)
        {
            methodTrace.SetMethodReturnValue(returnValue);
        }
    }
}
