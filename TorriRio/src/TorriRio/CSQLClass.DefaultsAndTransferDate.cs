/*
 * Exposes seven string settings to COM clients. Each is a property whose getter and setter first
 * write a diagnostic record and then delegate to the ComServerInstance object. Every accessor
 * follows the same order, record then forward, and keeps no value of its own, so all state lives
 * on the server instance. Each property's DispId is repeated on its accessors so that dispatch
 * callers reach the same member by number.
 */
namespace TorriRio
{
  using System.Runtime.InteropServices;
  using Torderel.PeldeRel.Shared.Interfaces;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
  using Torderel.PeldeRel.Shared.Interop.Adapter;


    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        /// <summary>
        /// The DispId is the number IDispatch callers bind to. Changing it breaks existing clients,
        /// and the property and both accessors must carry the same value.
        /// </summary>
        [DispId(1073938502)]
        public string m_strSTANDARD_UNTERNEHMEN
        {
            [DispId(1073938502)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // The record is written before the forward, so a read that throws on the server
                // instance still leaves an entry. The argument array is empty because the "getter"
                // format has no placeholder.
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_UNTERNEHMEN, "getter", new object[0]);
                // The server's value is returned unchanged and marshalled to the caller as a BStr,
                // as the return attribute declares.
                return this.ComServerInstance.m_strSTANDARD_UNTERNEHMEN;
            }
            [DispId(1073938502)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The incoming value fills the {0} placeholder and is logged before the
                // assignment, so the record shows the attempted value even if the server rejects
                // it.
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_UNTERNEHMEN, "setter: {0}", new object[] {value});
                // Nothing is cached here; a later read fetches the value back from
                // ComServerInstance.
                this.ComServerInstance.m_strSTANDARD_UNTERNEHMEN = value;
            }
        }
        
        /// <summary>
        /// This follows the same record-then-forward pattern with its own dispatch number. The
        /// opcode in each Record call must name this property, or its log entries are filed under
        /// another member.
        /// </summary>
        [DispId(1073938503)] public string m_strSTANDARD_NL
        {
            [DispId(1073938503)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_NL, "getter", new object[0]);
                return this.ComServerInstance.m_strSTANDARD_NL;
            }
            [DispId(1073938503)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_NL, "setter: {0}", new object[] {value});
                this.ComServerInstance.m_strSTANDARD_NL = value;
            }
        }
        
        /// <summary>
        /// The pattern is repeated for m_strSTANDARD_KST; only the DispId and the opcode differ.
        /// </summary>
        [DispId(1073938504)] public string m_strSTANDARD_KST
        {
            [DispId(1073938504)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_KST, "getter", new object[0]);
                return this.ComServerInstance.m_strSTANDARD_KST;
            }
            [DispId(1073938504)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_KST, "setter: {0}", new object[] {value});
                this.ComServerInstance.m_strSTANDARD_KST = value;
            }
        }
        
        /// <summary>
        /// The pattern is repeated for m_strSTANDARD_SACHGEBIET under its own DispId and opcode.
        /// </summary>
        [DispId(1073938505)] public string m_strSTANDARD_SACHGEBIET
        {
            [DispId(1073938505)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_SACHGEBIET, "getter", new object[0]);
                return this.ComServerInstance.m_strSTANDARD_SACHGEBIET;
            }
            [DispId(1073938505)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strSTANDARD_SACHGEBIET, "setter: {0}", new object[] {value});
                this.ComServerInstance.m_strSTANDARD_SACHGEBIET = value;
            }
        }
        
        /// <summary>
        /// Dispatch numbers jump from 1073938505 to 1073938526 here. Each is kept exactly as
        /// declared, since clients call by number rather than by position.
        /// </summary>
        [DispId(1073938526)] public string m_strPHX_Uebernahmedatum_ab
        {
            [DispId(1073938526)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // The value travels as a plain string, and nothing here parses or validates it.
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strPHX_Uebernahmedatum_ab, "getter", new object[0]);
                return this.ComServerInstance.m_strPHX_Uebernahmedatum_ab;
            }
            [DispId(1073938526)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strPHX_Uebernahmedatum_ab, "setter: {0}", new object[] {value});
                this.ComServerInstance.m_strPHX_Uebernahmedatum_ab = value;
            }
        }
        
        /// <summary>
        /// The same pattern is used for m_strDMSModell, with its own DispId and opcode.
        /// </summary>
        [DispId(1073938532)] public string m_strDMSModell
        {
            [DispId(1073938532)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strDMSModell, "getter", new object[0]);
                return this.ComServerInstance.m_strDMSModell;
            }
            [DispId(1073938532)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strDMSModell, "setter: {0}", new object[] {value});
                this.ComServerInstance.m_strDMSModell = value;
            }
        }
        
        /// <summary>
        /// The same pattern is used for m_strFremdakten, the last forwarded setting.
        /// </summary>
        [DispId(1073938533)] public string m_strFremdakten
        {
            [DispId(1073938533)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strFremdakten, "getter", new object[0]);
                return this.ComServerInstance.m_strFremdakten;
            }
            [DispId(1073938533)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.DmsApiCallForwarding, OpCodes.LegacySqlModule.m_strFremdakten, "setter: {0}", new object[] {value});
                // As with the other setters, assignment goes straight to the server instance after
                // logging.
                this.ComServerInstance.m_strFremdakten = value;
            }
        }
    }
}
