/*
 * Exposes seven string fields of an archive record to COM callers through a class that implements
 * CI_ARCHIV and _CI_ARCHIV. Every getter and setter takes the same two steps. It first records the
 * call with DmsRecorder under the ComCall reason and an opcode named after the property. It then
 * reads or writes the member of the same name on ComServerInstance, inherited from BaseCoClass.
 * Nothing is stored, checked or changed here, so all state lives behind ComServerInstance.
 */
namespace TorriRio
{ 
	/// <summary>
	/// Wrapper class for the COM class
	/// </summary>
	public partial class CI_ARCHIVClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CI_ARCHIV, _CI_ARCHIV
	{
		/// <summary>
		/// The property, its getter and its setter all carry the same DispId; late-bound COM
		/// callers reach the member by this number, so changing it or reusing it elsewhere would
		/// route their calls to a different member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938439)]
		public string m_strARP_FACH_BEZ
		{
			// The return value is marshalled as a BSTR, the COM string type the interface expects.
			[global::System.Runtime.InteropServices.DispId(1073938439)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					// Recording happens before the read, so the call is logged even if the read
					// from ComServerInstance then throws; the "getter" text tells the direction
					// apart, since getter and setter share one opcode.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_FACH_BEZ, "getter");
					// The value is returned as ComServerInstance holds it; this class keeps no
					// field of its own, so a value set through either side shows on the next get.
					return ComServerInstance.m_strARP_FACH_BEZ;
			}
			// The setter's parameter is marshalled from a BSTR, matching the getter's return type.
			[global::System.Runtime.InteropServices.DispId(1073938439)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					// The incoming value fills the {0} placeholder, so the log entry shows the
					// exact string the caller is setting.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_FACH_BEZ, "setter: {0}", value);
					// The value is handed on only after the log entry, with no trimming or
					// validation in between.
					ComServerInstance.m_strARP_FACH_BEZ = value;
			}
		}

		/// <summary>
		/// Same pattern as m_strARP_FACH_BEZ, using the next dispatch id, 1073938440.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938440)]
		public string m_strARP_ORDNER_BEZ
		{
			[global::System.Runtime.InteropServices.DispId(1073938440)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					// Each property passes its own opcode; adding a property by copying a block
					// means changing the opcode, the forwarded member and all three DispIds
					// together, or the log and the dispatch would name the wrong field.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_ORDNER_BEZ, "getter");
					return ComServerInstance.m_strARP_ORDNER_BEZ;
			}
			[global::System.Runtime.InteropServices.DispId(1073938440)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					// As in every setter, the log entry and the assignment must name the same
					// member, so the recorded value matches what ComServerInstance receives.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_ORDNER_BEZ, "setter: {0}", value);
					ComServerInstance.m_strARP_ORDNER_BEZ = value;
			}
		}

		/// <summary>
		/// Dispatch id 1073938441; the ids stay consecutive across all seven properties.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938441)]
		public string m_strARP_REGISTER_BEZ
		{
			[global::System.Runtime.InteropServices.DispId(1073938441)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					// Getter logs with its own opcode, then reads the same-named member of
					// ComServerInstance.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_REGISTER_BEZ, "getter");
					return ComServerInstance.m_strARP_REGISTER_BEZ;
			}
			[global::System.Runtime.InteropServices.DispId(1073938441)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strARP_REGISTER_BEZ, "setter: {0}", value);
					ComServerInstance.m_strARP_REGISTER_BEZ = value;
			}
		}

		/// <summary>
		/// Despite the name, this is a string property like the others, so whatever text the caller
		/// supplies passes through unparsed.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938442)]
		public string m_strAUFTRAG_AJ_NR
		{
			[global::System.Runtime.InteropServices.DispId(1073938442)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					// Recorded as a getter call before the value is read.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_AJ_NR, "getter");
					return ComServerInstance.m_strAUFTRAG_AJ_NR;
			}
			[global::System.Runtime.InteropServices.DispId(1073938442)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_AJ_NR, "setter: {0}", value);
					// Assigns the caller's string unchanged, so any format rules for this value
					// are left to ComServerInstance.
					ComServerInstance.m_strAUFTRAG_AJ_NR = value;
			}
		}

		/// <summary>
		/// Dispatch id 1073938443, following on from m_strAUFTRAG_AJ_NR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938443)]
		public string m_strAUFTRAG_BEZ
		{
			[global::System.Runtime.InteropServices.DispId(1073938443)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_BEZ, "getter");
					return ComServerInstance.m_strAUFTRAG_BEZ;
			}
			[global::System.Runtime.InteropServices.DispId(1073938443)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					// The value is logged in full before being passed on, as in every other
					// setter.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_BEZ, "setter: {0}", value);
					ComServerInstance.m_strAUFTRAG_BEZ = value;
			}
		}

		/// <summary>
		/// Dispatch id 1073938444; same log-then-forward pattern.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938444)]
		public string m_strAUFTRAG_VERANTW
		{
			[global::System.Runtime.InteropServices.DispId(1073938444)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_VERANTW, "getter");
					return ComServerInstance.m_strAUFTRAG_VERANTW;
			}
			[global::System.Runtime.InteropServices.DispId(1073938444)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					// Setter records the call, then writes the value to ComServerInstance.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUFTRAG_VERANTW, "setter: {0}", value);
					ComServerInstance.m_strAUFTRAG_VERANTW = value;
			}
		}

		/// <summary>
		/// The last property, with dispatch id 1073938445, the highest in this class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1073938445)]
		public string m_strAUSWERTUNG_BEZ
		{
			[global::System.Runtime.InteropServices.DispId(1073938445)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get
			{
					// Logged as a getter call before the value is read from ComServerInstance.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUSWERTUNG_BEZ, "getter");
					return ComServerInstance.m_strAUSWERTUNG_BEZ;
			}
			[global::System.Runtime.InteropServices.DispId(1073938445)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set
			{
					// Logs the new value before it is passed on, keeping the same order as every
					// other setter.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule.m_strAUSWERTUNG_BEZ, "setter: {0}", value);
					ComServerInstance.m_strAUSWERTUNG_BEZ = value;
			}
		}
	}
}
