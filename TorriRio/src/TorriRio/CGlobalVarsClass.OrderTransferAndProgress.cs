/*
 * Each COM-visible property records the access through DmsRecorder.Record and then reads or writes
 * the same-named member on ComServerInstance. Each record is tagged as a legacy COM call and
 * carries that property's own opcode. No value is kept in this class, so every get returns what
 * the server instance holds at that moment, and every set takes effect there at once. The record
 * is made before the forward, so an access is still recorded if the server call then fails.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{ 
	public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
	{
		/// <summary>
		/// The property and both its accessors share one DispId, and late-bound callers dispatch by
		/// this number, so it must stay unchanged and unique within the class.
		/// </summary>
		[DispId(1073938439)]
		public bool m_bErledigteAuftraegeUebernehmen
		{
			[DispId(1073938439)]
			get
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_bErledigteAuftraegeUebernehmen, "getter");
				return ComServerInstance.m_bErledigteAuftraegeUebernehmen;
			}
			[DispId(1073938439)]
			set
			{
				// The value is passed as the argument for the {0} placeholder, so setter records
				// show what was written, while getters record only the word getter.
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_bErledigteAuftraegeUebernehmen, "setter: {0}", value);
				ComServerInstance.m_bErledigteAuftraegeUebernehmen = value;
			}
		}

		[DispId(1073938440)]
		public short m_iAuftrDerLetztenNTage
		{
			[DispId(1073938440)]
			get
			{
				// The type is short, so only values from -32768 to 32767 can pass through to the
				// server here.
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_iAuftrDerLetztenNTage, "getter");
				return ComServerInstance.m_iAuftrDerLetztenNTage;
			}
			[DispId(1073938440)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_iAuftrDerLetztenNTage, "setter: {0}", value);
				ComServerInstance.m_iAuftrDerLetztenNTage = value;
			}
		}

		[DispId(1073938441)]
		public string m_strAuftragAJ
		{
			// MarshalAs BStr on the getter's return and on the setter's parameter makes the string
			// cross COM as a BSTR in both directions.
			[DispId(1073938441)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strAuftragAJ, "getter");
				return ComServerInstance.m_strAuftragAJ;
			}
			[DispId(1073938441)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strAuftragAJ, "setter: {0}", value);
				ComServerInstance.m_strAuftragAJ = value;
			}
		}

		[DispId(1073938442)]
		public string m_strAuftragVJ
		{
			[DispId(1073938442)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strAuftragVJ, "getter");
				return ComServerInstance.m_strAuftragVJ;
			}
			[DispId(1073938442)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strAuftragVJ, "setter: {0}", value);
				ComServerInstance.m_strAuftragVJ = value;
			}
		}

		[DispId(1073938443)]
		public int m_lAnzahlDokumente
		{
			[DispId(1073938443)]
			get
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_lAnzahlDokumente, "getter");
				return ComServerInstance.m_lAnzahlDokumente;
			}
			[DispId(1073938443)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_lAnzahlDokumente, "setter: {0}", value);
				ComServerInstance.m_lAnzahlDokumente = value;
			}
		}

		[DispId(1073938444)]
		public string m_strTitleProgress
		{
			[DispId(1073938444)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strTitleProgress, "getter");
				return ComServerInstance.m_strTitleProgress;
			}
			[DispId(1073938444)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_strTitleProgress, "setter: {0}", value);
				// Null or empty strings are passed on unchanged, because this class does no
				// checking of its own.
				ComServerInstance.m_strTitleProgress = value;
			}
		}

		[DispId(1073938445)]
		public bool m_bUserAbbruch
		{
			[DispId(1073938445)]
			get
			{
				// Nothing is cached here, so a cancel flag written through this property is seen
				// by the next read, since both go to ComServerInstance.
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_bUserAbbruch, "getter");
				return ComServerInstance.m_bUserAbbruch;
			}
			[DispId(1073938445)]
			set
			{
				DmsRecorder.Record(Reasons.LegacyComCall, OpCodes.LegacyGlobalVarsModule.m_bUserAbbruch, "setter: {0}", value);
				ComServerInstance.m_bUserAbbruch = value;
			}
		}
	}
}
