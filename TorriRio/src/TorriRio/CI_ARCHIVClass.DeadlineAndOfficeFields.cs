/*
 * Exposes seven string properties to COM clients under fixed dispatch ids, each a thin
 * pass-through to the same-named property on ComServerInstance. Every getter and setter first
 * writes an entry through DmsRecorder.Record with Reasons.PropertyAccess and that property's own
 * OpCodes.LegacyArchivModule code, then reads or writes the server value. Nothing is stored here,
 * and values are neither checked nor converted. Whatever the server holds or the client sends,
 * null included, passes through unchanged.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
	{
		/// <summary>
		/// The property and both of its accessors carry the same dispatch id, so late-bound clients
		/// reach the getter and setter through one id. Each property uses its own id, so a dispatch
		/// call always resolves to a single property.
		/// </summary>
		[DispId(1073938460)]
		public string m_strFRIST_DATUM
		{
			// Strings cross the COM boundary as BSTR in both directions.
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938460)]
			get
			{
				// Getter entries pass an empty argument array because there is no value to report
				// before the read.
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strFRIST_DATUM, "getter", new object[0]);
				return this.ComServerInstance.m_strFRIST_DATUM;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938460)]
			set
			{
				// The incoming value is passed as the only argument for the {0} placeholder, so
				// each write is recorded together with the value being set.
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strFRIST_DATUM, "setter: {0}", new object[]
				{
					value
				});
				// Recording happens before the write, so the attempt is logged even if the server
				// assignment throws.
				this.ComServerInstance.m_strFRIST_DATUM = value;
			}
		}

		[DispId(1073938461)]
		public string m_strHANDAKTE_CHECK
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938461)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strHANDAKTE_CHECK, "getter", new object[0]);
				return this.ComServerInstance.m_strHANDAKTE_CHECK;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938461)]
			set
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strHANDAKTE_CHECK, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strHANDAKTE_CHECK = value;
			}
		}

		[DispId(1073938462)]
		public string m_strIMPORT_FILES
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938462)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strIMPORT_FILES, "getter", new object[0]);
				return this.ComServerInstance.m_strIMPORT_FILES;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938462)]
			set
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strIMPORT_FILES, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strIMPORT_FILES = value;
			}
		}

		[DispId(1073938463)]
		public string m_strKENNTNIS_BEZ
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938463)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKENNTNIS_BEZ, "getter", new object[0]);
				return this.ComServerInstance.m_strKENNTNIS_BEZ;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938463)]
			set
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKENNTNIS_BEZ, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strKENNTNIS_BEZ = value;
			}
		}

		/// <summary>
		/// The remaining properties follow the same pattern, changing only the name, the opcode and
		/// the id. The opcode must name the same property, or entries are filed under the wrong
		/// field.
		/// </summary>
		[DispId(1073938464)]
		public string m_strKZL_KST_BEZ
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938464)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_KST_BEZ, "getter", new object[0]);
				return this.ComServerInstance.m_strKZL_KST_BEZ;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938464)]
			set
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_KST_BEZ, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strKZL_KST_BEZ = value;
			}
		}

		[DispId(1073938465)]
		public string m_strKZL_NL_BEZ
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938465)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_NL_BEZ, "getter", new object[0]);
				return this.ComServerInstance.m_strKZL_NL_BEZ;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938465)]
			set
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_NL_BEZ, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strKZL_NL_BEZ = value;
			}
		}

		[DispId(1073938466)]
		public string m_strKZL_SACHGEBIET_BEZ
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938466)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_SACHGEBIET_BEZ, "getter", new object[0]);
				return this.ComServerInstance.m_strKZL_SACHGEBIET_BEZ;
			}
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1073938466)]
			set
			{
				// The value is recorded before it reaches the server, so a log entry does not
				// prove that the write succeeded.
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyArchivModule.m_strKZL_SACHGEBIET_BEZ, "setter: {0}", new object[]
				{
					value
				});
				this.ComServerInstance.m_strKZL_SACHGEBIET_BEZ = value;
			}
		}
	}
}
