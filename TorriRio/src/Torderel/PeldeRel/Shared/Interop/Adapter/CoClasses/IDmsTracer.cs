/*
 * The COM interface IDmsTracer of ComDmsTracer, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter.CoClasses
{
    [ComVisible(true)]
    public interface IDmsTracer
    {
        Guid InitializeTrace(string applicationName, string componentId);

        void TerminateTrace();

        void TerminateTrace1(Guid traceHandle);

        void TraceError1(Guid tracerHandle, string text);

        void TraceError(string text);

        void TraceWarning1(Guid tracerHandle, string text);

        void TraceWarning(string text);

        void TraceInformation1(Guid tracerHandle, string text);

        void TraceInformation(string text);

        void TraceVerbose1(Guid tracerHandle, string text);

        void TraceVerbose(string text);
    }
}
