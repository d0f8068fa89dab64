// Stand-in for the vendor framework's method trace handle: written to the trace file when disposed.
namespace Torderel.Framework.Diagnostics
{
    using System;

    public interface IMethodTrace : IDisposable
    {
        string MethodName { get; }

        object ReturnValue { get; set; }

        void SetMethodReturnValue(object returnValue);
    }
}
