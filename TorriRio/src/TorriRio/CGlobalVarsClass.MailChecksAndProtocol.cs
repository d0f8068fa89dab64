/*
 * Exposes a COM-visible set of shared values and calls, most of which forward to ComServerInstance
 * through late-bound dynamic calls and record each access or failure through DmsRecorder. The CSQL
 * property holds m_SQL, which strPHXUebernahmeDatum_ab reads from, so that getter yields null and
 * records a warning until CSQL has been set. InitProtokoll opens a protocol session and keeps its
 * handle in ProtocolHandle. PutLine then writes into that session, or uses the handle-less
 * WriteLine overload while no session is open. Forwarded calls record any exception and rethrow it
 * unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
	{
		[DispId(0x68020000)]
		public CSQL CSQL
		{
			[DispId(0x68020000)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get
			{
				// The check runs on every read, so each access made while m_SQL is null adds
				// another alert entry.
				if (m_SQL == null)
				{
					DmsRecorder.Record(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.CSQL, "WARNING: associated member m_SQL is <null>!");
				}
				// Null is still returned after the warning, so callers must handle a missing SQL
				// object themselves.
				return m_SQL;
			}
			[DispId(0x68020000)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set
			{
				// Any value is stored as given, including null, and other members of this class
				// see it at once.
				m_SQL = value;
			}
		}

		[DispId(0x40030043)]
		public short m_intBeendigungsStatus
		{
			[DispId(0x40030043)]
			get
			{
				DmsRecorder.Record(Reasons.Log, OpCodes.LegacyGlobalVarsModule.m_intBeendigungsStatus, "getter");
				// The member is resolved on ComServerInstance only at run time, so a missing
				// member or a type mismatch fails when this getter runs, not at build time.
				return ComServerInstance.m_intBeendigungsStatus;
			}
			[DispId(0x40030043)]
			set
			{
				// The value is logged before it is forwarded, so the log shows the attempted value
				// even if the dynamic assignment throws.
				DmsRecorder.Record(Reasons.Log, OpCodes.LegacyGlobalVarsModule.m_intBeendigungsStatus, "setter: {0}", value);
				ComServerInstance.m_intBeendigungsStatus = value;
			}
		}

		[DispId(0x68020067)]
		public string strPHXUebernahmeDatum_ab
		{
			[DispId(0x68020067)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				// Stays null when m_SQL is missing, which matches what the CSQL getter returns in
				// that case.
				string result = null;
				if (m_SQL != null)
				{
					result = m_SQL.m_strPHX_Uebernahmedatum_ab;
				}
				else
				{
					DmsRecorder.Record(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: strPHXUebernahmeDatum_ab: m_SQL is <null>!");
				}
				return result;
			}
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0x6002002D)]
		public void Missing52()
		{
			// The scope carries the number as text, so each call into this restricted slot is
			// logged as an alert; the using block closes the scope even when the exception leaves.
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "52"))
			{
				try
				{
					ComServerInstance.Missing52();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					// A bare throw keeps the server's original exception and stack trace after it
					// has been recorded.
					throw;
				}
			}
		}

		[DispId(0x60020030)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public void Missing55()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "55"))
			{
				try
				{
					ComServerInstance.Missing55();
				}
				catch (Exception exception)
				{
					// Same forward, record and rethrow pattern as Missing52, differing only in its
					// dispatch ID and the number logged.
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[DispId(0x60020033)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public void Missing58()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "58"))
			{
				try
				{
					ComServerInstance.Missing58();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(0x60020036)]
		public void Missing61()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "61"))
			{
				try
				{
					ComServerInstance.Missing61();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0x60020039)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public void Missing64()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "64"))
			{
				try
				{
					ComServerInstance.Missing64();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0x6002003C)]
		public void Missing67()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "67"))
			{
				try
				{
					ComServerInstance.Missing67();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0x6002003F)]
		public void Missing70()
		{
			using (DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.Missing, "70"))
			{
				try
				{
					ComServerInstance.Missing70();
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Missing, exception);
					throw;
				}
			}
		}

		[DispId(0x60030013)]
		public bool FUB_POSTEIN_CHECK_TRUE()
		{
			bool result;
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.FUB_POSTEIN_CHECK_TRUE))
			{
				try
				{
					// The dynamic result is converted to bool here, inside the try, so a return
					// value that cannot be converted is recorded and rethrown like any other
					// failure.
					result = ComServerInstance.FUB_POSTEIN_CHECK_TRUE();
					// The value is attached before the scope closes, so the scope's log entry
					// includes it.
					scope.SetScopeReturnValue(result);
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.FUB_POSTEIN_CHECK_TRUE, exception);
					throw;
				}
			}
			// The result is always assigned at this point because the catch block never falls
			// through.
			return result;
		}

		[DispId(0x60030014)]
		public bool FUB_POSTAUS_CHECK_TRUE()
		{
			bool result;
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Alerts, OpCodes.LegacyGlobalVarsModule.FUB_POSTAUS_CHECK_TRUE))
			{
				try
				{
					result = ComServerInstance.FUB_POSTAUS_CHECK_TRUE();
					scope.SetScopeReturnValue(result);
				}
				catch (Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.FUB_POSTAUS_CHECK_TRUE, exception);
					throw;
				}
			}
			return result;
		}

		[DispId(0x60030015)]
		public bool InitProtokoll([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strApplName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strVers)
		{
			bool result = false;
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Log, OpCodes.LegacyGlobalVarsModule.InitProtokoll, "{0} | {1}", strApplName, strVers))
			{
				// Ends any session from an earlier call first, so calling this twice does not
				// leave the old handle open.
				if (ProtocolHandle != Guid.Empty)
				{
					DmsProtocol.TerminateProtocol(ProtocolHandle);
					// Cleared before reinitializing, so if InitializeProtocol throws,
					// ProtocolHandle no longer refers to the ended session.
					ProtocolHandle = Guid.Empty;
				}
				ProtocolHandle = DmsProtocol.InitializeProtocol(strApplName, strVers, null, null);
				// An empty Guid means initialization failed; the result stays false, and PutLine
				// then uses the handle-less overload.
				if (ProtocolHandle != Guid.Empty)
				{
					result = true;
				}
				scope.SetScopeReturnValue(result);
			}
			return result;
		}

		[DispId(0x60030016)]
		public bool InitLogbuch([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strApplName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strVers, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strLogbuchFileName)
		{
			return true;
		}

		[DispId(0x60030017)]
		public void PutLine([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strText, [In] [Out] ref short iAnzNewLines, [In] [Out] ref short iActLevel)
		{
			// iActLevel is accepted but not passed on, and none of the ref arguments are changed,
			// so callers get back what they sent.
			if (ProtocolHandle != Guid.Empty)
			{
				DmsProtocol.WriteLine(ProtocolHandle, strText, iAnzNewLines);
			}
			else
			{
				DmsProtocol.WriteLine(strText, iAnzNewLines);
			}
		}

		[DispId(0x60030018)]
		public void PutLineLogbuch([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strText, [Out] [In] ref short iAnzNewLines, [In] [Out] ref short iActLevel)
		{
		}
	}
}
