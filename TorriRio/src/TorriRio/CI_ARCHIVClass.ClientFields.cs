/*
 * Wraps seven string properties of a COM server object so that each access is logged and then
 * forwarded unchanged. Every property follows one pattern: the getter records the access under
 * that property's operation code with the text "getter", then returns the server's current value.
 * The setter records the incoming value as a "{0}" format argument, then assigns it to the server.
 * No value is kept in this class, so every read goes to the server, and two reads can differ if
 * the server changes in between. Recording always comes before the forwarded call.
 */
#pragma warning disable CA1050
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio{
    public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        /// <summary>
        /// The property and both of its accessors carry the same DispId, so a late-bound IDispatch
        /// caller reaches get and set through one dispatch id. The ids rise by one per property
        /// down to the last one, and changing an id breaks callers that bind by that number.
        /// </summary>
        [DispId(1073938467)]
        public string m_strKZL_UNTERNEHMEN_BEZ
        {
            // BStr marshaling passes the string across COM as a BSTR, and the setter's param
            // attribute does the same for incoming values.
            [DispId(1073938467)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // The record is written before the server is read, so the access is logged even if
                // the server call then throws. The returned value itself is never logged.
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strKZL_UNTERNEHMEN_BEZ, "getter");
                return ComServerInstance.m_strKZL_UNTERNEHMEN_BEZ;
            }
            [DispId(1073938467)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The value is wrapped as the single argument for "{0}", so a null value still
                // gives a one-element array, not a null array.
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strKZL_UNTERNEHMEN_BEZ, "setter: {0}", new object[] { value });
                ComServerInstance.m_strKZL_UNTERNEHMEN_BEZ = value;
            }
        }
        /// <summary>
        /// Uses the same record-then-forward pattern as the property above, with its own operation
        /// code and the next dispatch id.
        /// </summary>
        [DispId(1073938468)]
        public string m_strKRANKENKASSE_BEZ
        {
            [DispId(1073938468)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strKRANKENKASSE_BEZ, "getter");
                return ComServerInstance.m_strKRANKENKASSE_BEZ;
            }
            [DispId(1073938468)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strKRANKENKASSE_BEZ, "setter: {0}", new object[] { value });
                ComServerInstance.m_strKRANKENKASSE_BEZ = value;
            }
        }
        /// <summary>
        /// Has the same shape again, and reads and writes the server's m_strMANDANT_BEZ directly,
        /// with no caching or validation.
        /// </summary>
        [DispId(1073938469)]
        public string m_strMANDANT_BEZ
        {
            [DispId(1073938469)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_BEZ, "getter");
                return ComServerInstance.m_strMANDANT_BEZ;
            }
            [DispId(1073938469)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_BEZ, "setter: {0}", new object[] { value });
                ComServerInstance.m_strMANDANT_BEZ = value;
            }
        }
        /// <summary>
        /// Has the same shape. Empty or null strings are passed through as given, because nothing
        /// here checks the value.
        /// </summary>
        [DispId(1073938470)]
        public string m_strMANDANT_GRUPPE
        {
            [DispId(1073938470)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_GRUPPE, "getter");
                return ComServerInstance.m_strMANDANT_GRUPPE;
            }
            [DispId(1073938470)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_GRUPPE, "setter: {0}", new object[] { value });
                ComServerInstance.m_strMANDANT_GRUPPE = value;
            }
        }
        /// <summary>
        /// Has the same shape, with the id kept as a string, so any formatting rules are left to
        /// the server.
        /// </summary>
        [DispId(1073938471)]
        public string m_strMANDANT_ID
        {
            [DispId(1073938471)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_ID, "getter");
                return ComServerInstance.m_strMANDANT_ID;
            }
            [DispId(1073938471)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_ID, "setter: {0}", new object[] { value });
                ComServerInstance.m_strMANDANT_ID = value;
            }
        }
        /// <summary>
        /// Has the same shape, with its own operation code, so log entries can be told apart by
        /// property.
        /// </summary>
        [DispId(1073938472)]
        public string m_strMANDANT_KATEGORIE
        {
            [DispId(1073938472)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_KATEGORIE, "getter");
                return ComServerInstance.m_strMANDANT_KATEGORIE;
            }
            [DispId(1073938472)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_KATEGORIE, "setter: {0}", new object[] { value });
                ComServerInstance.m_strMANDANT_KATEGORIE = value;
            }
        }
        /// <summary>
        /// This is the last property and has the highest dispatch id in the sequence.
        /// </summary>
        [DispId(1073938473)]
        public string m_strMANDANT_NR
        {
            [DispId(1073938473)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_NR, "getter");
                return ComServerInstance.m_strMANDANT_NR;
            }
            [DispId(1073938473)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The assignment happens after the record, so if the server rejects the value, the
                // log still shows the attempted value.
                DmsRecorder.Record(Reasons.AccessWithDependencyInjection, OpCodes.LegacyArchivModule.m_strMANDANT_NR, "setter: {0}", new object[] { value });
                ComServerInstance.m_strMANDANT_NR = value;
            }
        }
    }
}
#pragma warning restore
