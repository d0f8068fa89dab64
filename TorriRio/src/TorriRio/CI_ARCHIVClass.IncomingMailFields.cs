/*
 * Seven string properties, each of whose getter and setter first writes an entry to DmsRecorder
 * and then reads or writes the property of the same name on ComServerInstance. Every access by a
 * COM client is therefore logged before the server sees it. This class keeps no value of its own;
 * the server object holds all state.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces;
namespace TorriRio
{
	public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
	{
		/// <summary>
		/// The property and both of its accessors carry the same DispId, so late-bound IDispatch
		/// callers reach one member. Clients that cached this number depend on it staying
		/// unchanged.
		/// </summary>
		[DispId(1073938488)]
		public string m_strPE_ART_BEZ {
			[DispId(1073938488)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				// Getter entries carry only the literal text and not the returned value, because
				// the record is written before the server is asked.
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_ART_BEZ, $"getter");
				return ComServerInstance.m_strPE_ART_BEZ;
			}
			// BStr marshalling means COM clients pass the value as a BSTR, which the interop layer
			// converts to a .NET string.
			[DispId(1073938488)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				// The incoming value is logged before it is forwarded, so an exception from the
				// server's setter still leaves the attempted value in the record.
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_ART_BEZ, "setter: {0}", value);
				ComServerInstance.m_strPE_ART_BEZ = value;
			}
		}
		
		[DispId(1073938489)]
		public string m_strPE_CHECK {
			[DispId(1073938489)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_CHECK, $"getter");
				return ComServerInstance.m_strPE_CHECK;
			}
			[DispId(1073938489)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_CHECK, "setter: {0}", value);
				ComServerInstance.m_strPE_CHECK = value;
			}
		}
		
		[DispId(1073938490)]
		public string m_strPE_DATUM {
			[DispId(1073938490)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_DATUM, $"getter");
				return ComServerInstance.m_strPE_DATUM;
			}
			[DispId(1073938490)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_DATUM, "setter: {0}", value);
				ComServerInstance.m_strPE_DATUM = value;
			}
		}
		
		[DispId(1073938491)]
		public string m_strPE_DOKUART_BEZ {
			[DispId(1073938491)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_DOKUART_BEZ, $"getter");
				return ComServerInstance.m_strPE_DOKUART_BEZ;
			}
			[DispId(1073938491)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_DOKUART_BEZ, "setter: {0}", value);
				ComServerInstance.m_strPE_DOKUART_BEZ = value;
			}
		}
		
		[DispId(1073938492)]
		public string m_strPE_FUB_CALL {
			[DispId(1073938492)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_FUB_CALL, $"getter");
				return ComServerInstance.m_strPE_FUB_CALL;
			}
			[DispId(1073938492)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_FUB_CALL, "setter: {0}", value);
				ComServerInstance.m_strPE_FUB_CALL = value;
			}
		}
		
		/// <summary>
		/// Each remaining property repeats the same log-then-forward pattern with its own DispId,
		/// one higher than the previous one.
		/// </summary>
		[DispId(1073938493)]
		public string m_strPE_FUB_CALLED {
			[DispId(1073938493)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_FUB_CALLED, $"getter");
				return ComServerInstance.m_strPE_FUB_CALLED;
			}
			[DispId(1073938493)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule.m_strPE_FUB_CALLED, "setter: {0}", value);
				ComServerInstance.m_strPE_FUB_CALLED = value;
			}
		}
		
		/// <summary>
		/// Unlike the other six properties, this one records its entries under the
		/// LegacyArchivModule2 op code group.
		/// </summary>
		[DispId(1073938494)]
		public string m_strPERSONAL_NAME {
			[DispId(1073938494)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule2.m_strPERSONAL_NAME, $"getter");
				return ComServerInstance.m_strPERSONAL_NAME;
			}
			[DispId(1073938494)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set {
				DmsRecorder.Record(Reasons.Setter, OpCodes.LegacyArchivModule2.m_strPERSONAL_NAME, "setter: {0}", value);
				ComServerInstance.m_strPERSONAL_NAME = value;
			}
		}
	}
}
