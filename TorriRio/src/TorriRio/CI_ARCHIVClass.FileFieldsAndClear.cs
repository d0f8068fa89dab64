/*
 * Wraps a legacy archive COM server so that COM clients can reach its record fields and its Clear
 * call. Each string property forwards its get and set to the member of the same name on
 * ComServerInstance, and logs through DmsRecorder before it forwards. This class keeps no copy of
 * any value, so every value lives in the server instance. Clear runs inside a recorder scope that
 * records either its return value or its error.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
namespace TorriRio
{
	public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
	{
		/// <summary>
		/// The property and both of its accessors carry the same DispId, so late-bound clients
		/// reach the getter and the setter through one dispatch id. Changing the id breaks callers
		/// that bind by that id.
		/// </summary>
		[DispId(1073938516)]
		public string m_strWI_ID
		{
			[DispId(1073938516)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				// The log entry is written before the read, so it exists even when the server read
				// throws.
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strWI_ID, "getter");
				// A null result casts to null, but a result that is not a string throws
				// InvalidCastException.
				return (string)ComServerInstance.m_strWI_ID;
			}
			[DispId(1073938516)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				// The incoming value is written into the log, so record contents appear in the
				// log.
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strWI_ID, "setter: {0}", value) ;
				// A later getter reads back whatever the server holds, not a value cached here.
				ComServerInstance.m_strWI_ID = value;
			}
		}
		[DispId(1073938517)]
		public string m_strWI_BEZ
		{
			[DispId(1073938517)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strWI_BEZ, "getter");
				return (string)ComServerInstance.m_strWI_BEZ;
			}
			[DispId(1073938517)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strWI_BEZ, "setter: {0}", value) ;
				ComServerInstance.m_strWI_BEZ = value;
			}
		}
		[DispId(1073938518)]
		public string m_strFileFullName
		{
			[DispId(1073938518)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strFileFullName, "getter");
				return (string)ComServerInstance.m_strFileFullName;
			}
			[DispId(1073938518)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strFileFullName, "setter: {0}", value) ;
				ComServerInstance.m_strFileFullName = value;
			}
		}
		[DispId(1073938519)]
		public string m_strFileName
		{
			[DispId(1073938519)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strFileName, "getter");
				return (string)ComServerInstance.m_strFileName;
			}
			[DispId(1073938519)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strFileName, "setter: {0}", value) ;
				ComServerInstance.m_strFileName = value;
			}
		}
		[DispId(1073938520)]
		public string m_strPE_MITARBEITER_NR
		{
			[DispId(1073938520)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strPE_MITARBEITER_NR, "getter");
				return (string)ComServerInstance.m_strPE_MITARBEITER_NR;
			}
			[DispId(1073938520)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strPE_MITARBEITER_NR, "setter: {0}", value) ;
				ComServerInstance.m_strPE_MITARBEITER_NR = value;
			}
		}
		[DispId(1073938521)]
		public string m_strUNIQUE_DOK_ID
		{
			[DispId(1073938521)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strUNIQUE_DOK_ID, "getter");
				return (string)ComServerInstance.m_strUNIQUE_DOK_ID;
			}
			[DispId(1073938521)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set
			{
				DmsRecorder.Record(Reasons.Method, OpCodes.LegacyArchivModule2.m_strUNIQUE_DOK_ID, "setter: {0}", value) ;
				ComServerInstance.m_strUNIQUE_DOK_ID = value;
			}
		}
		[DispId(1610809345)]
		public bool Clear()
		{
			// The using block closes the scope on both return and throw.
			using (var recorderScope = DmsRecorder.RecordScope(Reasons.LegacyComCall, OpCodes.LegacyArchivModule2.Clear, null))
			{
				try
				{
					// If the server returns anything other than a bool, the cast throws and the
					// catch below handles it.
					var returnValue = (bool)ComServerInstance.Clear();
					// The result is attached before the return, so the scope carries it when it is
					// disposed.
					recorderScope.SetScopeReturnValue(returnValue);
					return returnValue;
				}
				catch (System.Exception exception)
				{
					DmsRecorder.RecordError(OpCodes.LegacyArchivModule2.Clear, exception);
					// A bare throw keeps the original stack trace, so callers still see the
					// server's failure after it has been logged.
					throw;
				}
			}
		}
	}
}
