/*
 * Exposes DmsTracer to COM as a dual-interface control, with each method forwarding one-to-one.
 * Methods whose names end in 1 take an explicit trace handle, as returned by InitializeTrace. The
 * plain-named methods call DmsTracer's handle-less overloads.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter.CoClasses
{
	/// <summary>
	/// DMS tracer AX control.
	/// </summary>
	[ProgId("Torderel.PeldeRel.DmsTracer")]
	[Guid(DmsGuids.ComDmsTracer)]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ComDmsTracer : IDmsTracer
	{
		public Guid InitializeTrace(string applicationName, string componentId)
		{
			return DmsTracer.InitializeTrace(applicationName, componentId);
		}

		public void TerminateTrace()
		{
			// Passing null instead of a handle selects DmsTracer's termination without a specific
			// trace; TerminateTrace1 is the form to use when ending one known handle.
			DmsTracer.TerminateTrace(null);
		}

		public void TerminateTrace1(Guid traceHandle)
		{
			DmsTracer.TerminateTrace(traceHandle);
		}

		public void TraceError1(Guid tracerHandle, string text)
		{
			DmsTracer.TraceError(tracerHandle, text);
		}

		public void TraceError(string text)
		{
			DmsTracer.TraceError(text);
		}

		public void TraceWarning1(Guid tracerHandle, string text)
		{
			DmsTracer.TraceWarning(tracerHandle, text);
		}

		public void TraceWarning(string text)
		{
			DmsTracer.TraceWarning(text);
		}

		public void TraceInformation1(Guid tracerHandle, string text)
		{
			DmsTracer.TraceInformation(tracerHandle, text);
		}

		public void TraceInformation(string text)
		{
			DmsTracer.TraceInformation(text);
		}

		public void TraceVerbose1(Guid tracerHandle, string text)
		{
			DmsTracer.TraceVerbose(tracerHandle, text);
		}

		public void TraceVerbose(string text)
		{
			DmsTracer.TraceVerbose(text);
		}
	}
}
