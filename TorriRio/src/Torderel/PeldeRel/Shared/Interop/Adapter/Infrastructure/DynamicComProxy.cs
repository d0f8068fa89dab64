/*
 * Acts as a dynamic object on which every member call, property read and property write succeeds,
 * while the access is written to a shared protocol. Reads and calls yield null. Each intercepted
 * access logs the member kind, the parent BaseCoClass's type name and the member name, then every
 * frame of the current stack and a separator line. The protocol handle is static and is opened
 * under a lock by the first constructor call, so all proxies write to the same protocol.
 */
using System;
using System.Diagnostics;
using System.Dynamic;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter.Infrastructure
{
	/// <summary>
	/// Trick-class to avoid NullReferenceExceptions.
	/// </summary>
	/// <remarks>
	/// In new AM-DMS reactivation the CoClass-Proxy needs to return a dynamic value.
	/// This is because Saperion sometimes accesses properties or invokes methods
	/// on its CoClass-Component without assigning or reading a return value.
	/// 
	/// Since C# 4.0 dynamic-types can be used: runtime-polymorphism is invoked
	/// if a dynamic-type occurs.
	/// That's where we are using a class derived of 'DynamicObject' to simulate
	/// a dynamic-type and to request call tracing via DMS-tracer in a clean, easy-to-find
	/// manner (including stacktrace).
	/// </remarks>
	internal sealed class DynamicComProxy : DynamicObject
	{
		/// <summary>
		/// Handle of protocol-file.
		/// </summary>
		private static Guid ProtocolHandle { get; set; }

		private static readonly object LockObject = new object();

		/// <summary>
		/// Initializes protocol.
		/// </summary>
		private static void InitializeProtocol()
		{
			lock (LockObject)
			{
				// The lock makes the check and the open one step, so proxies constructed at the
				// same time on different threads open the protocol only once.
				if (ProtocolHandle == Guid.Empty)
				{
					ProtocolHandle =
						DmsProtocol.InitializeProtocol("DMS-classic_VB6-usage",
													   "7.0E",
													   DmsComponentId.DmsAdapter.ToString());
				}
			}
		}

		internal DynamicComProxy(BaseCoClass coClassParent)
		{
			CoClassParent = coClassParent;
			InitializeProtocol();
		}

		public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
		{
			TraceStackTrace("method", binder.Name, new StackTrace());
			result = null;
			// Returning true with a null result tells the runtime binder the call succeeded, so
			// callers never get a RuntimeBinderException for members that do not exist.
			return true;
		}

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			TraceStackTrace("property (Get)", binder.Name, new StackTrace());
			result = null;
			return true;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			TraceStackTrace("property (Set)", binder.Name, new StackTrace());
			return true;
		}

		private BaseCoClass CoClassParent { get; set; }

		private void TraceStackTrace(string memberKind, string memberName, StackTrace stackTrace)
		{
			// Example: reading a property Foo on a proxy whose parent is of type Bar writes
			// "CALLING property (Get) :  Bar.Foo".
			DmsProtocol.WriteLine(ProtocolHandle, "CALLING {0} :  {1}.{2}", 0, memberKind, CoClassParent.GetType().Name, memberName);

			if (stackTrace != null && stackTrace.FrameCount > 0)
			{
				var frames = stackTrace.GetFrames();
				if (frames != null && frames.Length > 0)
				{
					int index = 0;

					// Frames are numbered from where the StackTrace was built, so frame 0 is the
					// Try override itself; for example, the first line for a method call is a tab,
					// " 0 :  DynamicComProxy.TryInvokeMember".
					foreach (var frame in frames)
					{
						var declaringType = frame.GetMethod().DeclaringType;
						DmsProtocol.WriteLine(ProtocolHandle, 
											  "\t{0,2} :  {1}.{2}", 
											  0,
											  index, 
											  declaringType != null ? declaringType.Name : "<null>",
											  frame.GetMethod().Name);
						++index;
					}
				}
			}

			// PadRight on a one-character string yields sixty dashes, which separate one logged
			// access from the next.
			DmsProtocol.WriteLine(ProtocolHandle, "-".PadRight(60, '-'), 0);
		}
	}
}
