/*
 * Exposes seven string properties to COM callers, and each one only passes the value through.
 * Every getter and setter first writes a record tagged with the legacy reason and an opcode for
 * that property. It then reads or writes the member of the same name on ComServerInstance. Nothing
 * is cached or changed here, so the server object holds all the state and this class adds only the
 * recording step. Because recording always runs before forwarding, an access is recorded even when
 * the forwarded call then throws.
 */
namespace TorriRio
{
    public partial class CI_ARCHIVClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, TorriRio.CI_ARCHIV, TorriRio._CI_ARCHIV
    {
        /// <summary>
        /// The property and both of its accessors carry the same dispatch id. Late-bound callers
        /// that bind by id therefore reach the getter and setter of one property. Changing the
        /// number would make callers that already hold the old id resolve to a different member, or
        /// to none.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938509)]
        public string m_strVM
        {
            [System.Runtime.InteropServices.DispId(1073938509)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                // The opcode names this property, so getter and setter records for m_strVM can be
                // told apart from those of the other six properties. The getter passes only the
                // fixed "getter" text and no value.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strVM, "getter");
                // The result comes from the server object unchanged and is marshalled back to the
                // caller as a BSTR, as the return attribute asks.
                return ComServerInstance.m_strVM;
            }

            [System.Runtime.InteropServices.DispId(1073938509)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The incoming value goes to the recorder with a "{0}" template before the
                // assignment. The record therefore shows what the caller tried to set, even if the
                // assignment then fails.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strVM, "setter: {0}", value);
                // The value is assigned straight to the server object and this class keeps no
                // copy. A later get returns whatever the server holds at that time.
                ComServerInstance.m_strVM = value;
            }
        }
        
        /// <summary>
        /// Each property takes the dispatch id one above the previous property, here one above
        /// m_strVM. Each accessor repeats its property's id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938510)]
        public string m_strVOLLTEXT {
            [System.Runtime.InteropServices.DispId(1073938510)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strVOLLTEXT, "getter");
                return ComServerInstance.m_strVOLLTEXT;
            }

            [System.Runtime.InteropServices.DispId(1073938510)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                // The whole incoming string is handed to the recorder before it is forwarded, so a
                // long value is passed to the recorder in full.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strVOLLTEXT, "setter: {0}", value);
                ComServerInstance.m_strVOLLTEXT = value;
            }
        }
        
        /// <summary>
        /// A new property added to this class needs a fresh dispatch id on the property and both
        /// accessors, a matching opcode, and BStr marshalling on both the return value and the
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938511)]
        public string m_strWV_CHECK {
            [System.Runtime.InteropServices.DispId(1073938511)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strWV_CHECK, "getter");
                return ComServerInstance.m_strWV_CHECK;
            }

            [System.Runtime.InteropServices.DispId(1073938511)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strWV_CHECK, "setter: {0}", value);
                ComServerInstance.m_strWV_CHECK = value;
            }
        }

        /// <summary>
        /// This property forwards the string exactly as given, with no parsing or format check
        /// here. Any text the caller sets reaches the server as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938512)]
        public string m_strWV_DATUM {
            [System.Runtime.InteropServices.DispId(1073938512)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strWV_DATUM, "getter");
                return ComServerInstance.m_strWV_DATUM;
            }

            [System.Runtime.InteropServices.DispId(1073938512)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strWV_DATUM, "setter: {0}", value);
                ComServerInstance.m_strWV_DATUM = value;
            }
      
        }

        /// <summary>
        /// The same pattern follows: one dispatch id shared by the property and both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938513)]
        public string m_strZDATEV {
            [System.Runtime.InteropServices.DispId(1073938513)]
            [return: System.Runtime.InteropServices.
	MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                // Each accessor passes this property's own opcode, so records from m_strZDATEV
                // never share an opcode with the neighbouring properties.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strZDATEV, "getter");
                return ComServerInstance.m_strZDATEV;
            }

            [System.Runtime.InteropServices.DispId(1073938513)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strZDATEV, "setter: {0}", value);
                ComServerInstance.m_strZDATEV = value;
            }
        }

        /// <summary>
        /// Only strings cross the COM boundary here. Callers that set a number or date must convert
        /// it themselves, because this class does no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938514)]
        public string m_strUNTERSCHRIFT_BEZ {
            [System.Runtime.InteropServices.DispId(1073938514)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strUNTERSCHRIFT_BEZ, "getter");
                return ComServerInstance.m_strUNTERSCHRIFT_BEZ;
            }

            [System.Runtime.InteropServices.DispId(1073938514)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                // Recording comes before the assignment, so the record for a failed set still
                // exists even though the server keeps its old value.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strUNTERSCHRIFT_BEZ, "setter: {0}", value);
                ComServerInstance.m_strUNTERSCHRIFT_BEZ = value;
            }
        }

        /// <summary>
        /// This is the last property in the class and it follows the same id sequence as the
        /// others.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1073938515)]
        public string m_strAUFTRAG_STATUS {
            [System.Runtime.InteropServices.DispId(1073938515)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strAUFTRAG_STATUS, "getter");
                // The read goes straight to the server object, so two gets in a row can return
                // different values if the server changed in between.
                return ComServerInstance.m_strAUFTRAG_STATUS;
            }

            [System.Runtime.InteropServices.DispId(1073938515)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set {
                // The two statements run in order. The caller's value reaches the server only
                // after the record call has returned.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Legacy, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyArchivModule2.m_strAUFTRAG_STATUS, "setter: {0}", value);
                ComServerInstance.m_strAUFTRAG_STATUS = value;
            }
        }
    }
}
