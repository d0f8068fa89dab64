/*
 * Exposes seven values of a server object to COM dispatch clients, passing each read and write
 * straight through. Every property accessor first writes a trace record through DmsRecorder,
 * tagged with that property's own op code. It then reads or assigns the member of the same name on
 * ComServerInstance. The class holds no values of its own, so what callers see is always the
 * server object's current state. Because recording comes before forwarding, an access that throws
 * still leaves its trace entry behind.
 */
using System;


using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace TorriRio
{
    [System.Runtime.InteropServices.Guid("3BD66AF0-BCB4-4922-966D-E6CF457AF544")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("TorriRio.CI_ARCHIV")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [DmsLegacyProgId("DvBStdDMSBLegacy.CI_ARCHIV")]
    public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        /// <summary>
        /// The using block ends the recording scope as soon as it opens, because its body is empty.
        /// Only the act of creating the object falls inside the scope, and no setup work is done
        /// here.
        /// </summary>
        public CI_ARCHIVClass()
        {
            using (DmsRecorder.RecordScope(Reasons.Emulation, OpCodes.LegacyArchivModule.CI_ARCHIVConstructor, "constructor"))
  {
  }
        }

        /// <summary>
        /// The getter and setter repeat the property's DispId so a late-bound client reaches both
        /// through one identifier. Changing any DispId in this class breaks clients that call by
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938432)]
        public string m_strTableName
        {
            [System.Runtime.InteropServices.DispId(1073938432)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                // The trace entry is written before ComServerInstance is touched, so a failing
                // read still shows up in the record with its op code.
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strTableName, "getter");
                return ComServerInstance.m_strTableName;
            }
            [System.Runtime.InteropServices.DispId(1073938432)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The incoming value is formatted into the "{0}" slot and logged before the
                // assignment. This makes the trace show the attempted value even if the server
                // rejects it.
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strTableName, "setter: {0}", value);
                ComServerInstance.m_strTableName = value;
            }
        }

        /// <summary>
        /// The same forwarding pattern applies here, with its own DispId and op code. The string is
        /// marshalled as a BStr in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938433)]
        public string m_strXHDOC
        {
            [System.Runtime.InteropServices.DispId(1073938433)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXHDOC, "getter");
                return ComServerInstance.m_strXHDOC;
            }
            [System.Runtime.InteropServices.DispId(1073938433)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXHDOC, "setter: {0}", value);
                ComServerInstance.m_strXHDOC = value;
            }
        }

        /// <summary>
        /// Each property passes its own op code to DmsRecorder, so trace entries can be told apart
        /// per property. Reusing another property's op code would mix their entries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938434)]
        public string m_strXXUSER
        {
            [System.Runtime.InteropServices.DispId(1073938434)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXUSER, "getter");
                return ComServerInstance.m_strXXUSER;
            }
            [System.Runtime.InteropServices.DispId(1073938434)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXUSER, "setter: {0}", value);
                ComServerInstance.m_strXXUSER = value;
            }
        }

        /// <summary>
        /// This property is a short despite the str prefix, so it has no BStr marshalling
        /// attributes. It crosses COM as a 16-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938435)]
        public short m_strXXLEVEL
        {
            [System.Runtime.InteropServices.DispId(1073938435)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXLEVEL, "getter");
                return ComServerInstance.m_strXXLEVEL;
            }
            [System.Runtime.InteropServices.DispId(1073938435)]
            set
            {
                // The short value is boxed into the format arguments, so the trace shows its
                // number, for example "setter: 3".
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXLEVEL, "setter: {0}", value);
                ComServerInstance.m_strXXLEVEL = value;
            }
        }

        /// <summary>
        /// This is also a 16-bit integer with no MarshalAs attribute. Its type must stay the same
        /// as the server member's short, or the forwarding assignment would no longer compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938436)]
        public short m_strXXFLAGS
        {
            [System.Runtime.InteropServices.DispId(1073938436)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXFLAGS, "getter");
                return ComServerInstance.m_strXXFLAGS;
            }
            [System.Runtime.InteropServices.DispId(1073938436)]
            set
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strXXFLAGS, "setter: {0}", value);
                ComServerInstance.m_strXXFLAGS = value;
            }
        }

        /// <summary>
        /// This property follows the string pattern, with a BStr on the return value and on the
        /// setter parameter, and forwards unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938437)]
        public string m_strALTDOKUMENT_CHECK
        {
            [System.Runtime.InteropServices.DispId(1073938437)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strALTDOKUMENT_CHECK, "getter");
                return ComServerInstance.m_strALTDOKUMENT_CHECK;
            }
            [System.Runtime.InteropServices.DispId(1073938437)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strALTDOKUMENT_CHECK, "setter: {0}", value);
                ComServerInstance.m_strALTDOKUMENT_CHECK = value;
            }
        }

        /// <summary>
        /// This is the last property in the class. It uses the next DispId in the series and
        /// forwards in the same order, recording first and then accessing the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938438)]
        public string m_strARP_BEREICH_BEZ
        {
            [System.Runtime.InteropServices.DispId(1073938438)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strARP_BEREICH_BEZ, "getter");
                return ComServerInstance.m_strARP_BEREICH_BEZ;
            }
            [System.Runtime.InteropServices.DispId(1073938438)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Tracing, OpCodes.LegacyArchivModule.m_strARP_BEREICH_BEZ, "setter: {0}", value);
                // The value reaches the server exactly as received, with no checks, trimming or
                // conversion in between.
                ComServerInstance.m_strARP_BEREICH_BEZ = value;
            }
        }
    }
}
