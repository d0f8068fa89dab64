// Stand-in for the vendor framework's method trace handle: written to the trace file when disposed (with
// its return value, where one was set).
namespace Torderel.Framework.Diagnostics
{
    using System;

    public interface IMethodTrace : IDisposable
    {
        string MethodName { get; }

        object ReturnValue { get; set; }

        bool HasReturnValue { get; set; }

        void SetMethodReturnValue(object returnValue);

        /// <summary>The same as SetMethodReturnValue (the name some callers use).</summary>
        void SetReturnValue(object returnValue);
    }
}
