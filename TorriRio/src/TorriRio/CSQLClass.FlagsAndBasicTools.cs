/*
 * Exposes COM-visible properties that each pass straight through to the matching member of
 * ComServerInstance, the server object supplied by the BaseCoClass base. Every accessor first
 * records the access through DmsRecorder, with the Initialize reason and an op code specific to
 * that property, and only then reads or writes the server. The log entry therefore exists even
 * when the server call throws. Getters log only the word getter, while setters put the incoming
 * value into the message. The flag and string properties keep no local state; the helper-object
 * property also keeps the _objBasicTools field, which it updates on both get and set.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
        public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
        {
                /// <summary>
                /// The same DispId is repeated on each accessor so late-bound COM callers reach get
                /// and put under one member ID; the properties below follow this pattern with
                /// consecutive IDs.
                /// </summary>
                [DispId(1073938439)]
                public bool m_bPA_ReadOnly
                {
                        [DispId(1073938439)]
                        get
                        {
                                // Recording comes before the server read, so a read that fails is
                                // still logged.
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bPA_ReadOnly, "getter");
                                return ComServerInstance.m_bPA_ReadOnly;
                        }
                        [DispId(1073938439)]
                        set
                        {
                                // The value fills the {0} placeholder, so the log shows what was
                                // written before the server receives it.
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bPA_ReadOnly, "setter: {0}", value);
                                ComServerInstance.m_bPA_ReadOnly = value;
                        }
                }

                /// <summary>
                /// Same pass-through pattern as the flag above, with its own DispId and op code.
                /// </summary>
                [DispId(1073938440)]
                public bool m_bPA_Zentral
                {
                        [DispId(1073938440)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bPA_Zentral, "getter");
                                return ComServerInstance.m_bPA_Zentral;
                        }
                        [DispId(1073938440)]
                        set
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bPA_Zentral, "setter: {0}", value);
                                ComServerInstance.m_bPA_Zentral = value;
                        }
                }

                /// <summary>
                /// Each property has its own op code, so the log can tell these otherwise identical
                /// accessors apart.
                /// </summary>
                [DispId(1073938441)]
                public bool m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME
                {
                        [DispId(1073938441)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, "getter");
                                return ComServerInstance.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME;
                        }
                        [DispId(1073938441)]
                        set
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, "setter: {0}", value);
                                ComServerInstance.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = value;
                        }
                }

                [DispId(1073938442)]
                public bool m_bMITARBEITER_NAME_ZWEI_BLANKS
                {
                        [DispId(1073938442)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bMITARBEITER_NAME_ZWEI_BLANKS, "getter");
                                return ComServerInstance.m_bMITARBEITER_NAME_ZWEI_BLANKS;
                        }
                        [DispId(1073938442)]
                        set
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bMITARBEITER_NAME_ZWEI_BLANKS, "setter: {0}", value);
                                ComServerInstance.m_bMITARBEITER_NAME_ZWEI_BLANKS = value;
                        }
                }

                [DispId(1073938443)]
                public string m_strAktDDC
                {
                        // The string crosses the COM boundary as a BSTR in both directions.
                        [DispId(1073938443)]
                        [return: MarshalAs(UnmanagedType.BStr)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_strAktDDC, "getter");
                                return ComServerInstance.m_strAktDDC;
                        }
                        [DispId(1073938443)]
                        [param: MarshalAs(UnmanagedType.BStr)]
                        set
                        {
                                // The logged value and the value handed to the server are the same
                                // reference; nothing is trimmed or validated on the way.
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_strAktDDC, "setter: {0}", value);
                                ComServerInstance.m_strAktDDC = value;
                        }
                }

                /// <summary>
                /// A plain flag handled like the others, with no local caching.
                /// </summary>
                [DispId(1073938444)]
                public bool m_bRead_SYS_TORDEREL
                {
                        [DispId(1073938444)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bRead_SYS_TORDEREL, "getter");
                                return ComServerInstance.m_bRead_SYS_TORDEREL;
                        }
                        [DispId(1073938444)]
                        set
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.m_bRead_SYS_TORDEREL, "setter: {0}", value);
                                ComServerInstance.m_bRead_SYS_TORDEREL = value;
                        }
                }

                [DispId(1073938445)]
                public CGlobalVars objBasicTools
                {
                        // Marshaled as a COM interface pointer, matching the setter's parameter.
                        [DispId(1073938445)]
                        [return: MarshalAs(UnmanagedType.Interface)]
                        get
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.objBasicTools, "getter");
                                // The server's object is fetched and rewrapped only when a wrapper
                                // is already cached; if the field is null, the getter returns null
                                // without touching the server.
                                if (_objBasicTools != null)
                                {
                                        object nativeInterface = ComServerInstance.objBasicTools;
                                        // The cached wrapper is passed by ref to the helper, and
                                        // whatever it returns replaces the field.
                                        _objBasicTools = FromNativeInterface<CGlobalVars>(nativeInterface, ref _objBasicTools);
                                }
                                return _objBasicTools;
                        }
                        [DispId(1073938445)]
                        [param: MarshalAs(UnmanagedType.Interface)]
                        set
                        {
                                DmsRecorder.Record(Reasons.Initialize, OpCodes.LegacySqlModule.objBasicTools, "setter: {0}", value);
                                // The field is replaced before the server write, so if that write
                                // throws, the field already holds the new value while the server
                                // may still hold the old one.
                                _objBasicTools = SetBackingField(value, ref _objBasicTools);
                                // The server is given the native interface taken from the value,
                                // not the managed wrapper itself.
                                ComServerInstance.objBasicTools = AsNativeInterface(value);
                        }
                }
        }
}
