/*
 * Every property here is a pass-through. Each accessor first records the request with DmsRecorder
 * under that property's own op code. It then reads or writes the member of the same name on
 * ComServerInstance and returns the result unchanged. This class keeps no values itself, so all
 * state lives in that shared server instance. The record is written before the call is forwarded,
 * so a call that then fails on the server is still logged.
 */
namespace TorriRio
{
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    
    
    public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        /// <summary>
        /// The property and both of its accessors carry the same DispId, so late-bound COM callers
        /// reach this member by that fixed number. The seven properties use consecutive numbers,
        /// and changing one would break clients that bind by it.
        /// </summary>
        [DispId(1073938474)]
        public string m_strOBJEKT_01_BEZ
        {
            // BStr marshals the string as a COM BSTR for script and COM callers.
            [DispId(1073938474)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_01_BEZ, "getter");
                // The cast turns whatever the server returns into a string. A null passes through
                // as null, while a value of another type fails at runtime with an invalid cast
                // instead of being converted.
                return ((string)(this.ComServerInstance.m_strOBJEKT_01_BEZ));
            }
            [DispId(1073938474)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The new value goes to the recorder as a separate format argument rather than
                // being joined into the text, so the message pattern stays the same on every call.
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_01_BEZ, "setter: {0}", value);
                // The value is assigned without any checks, so a null or empty string reaches the
                // server exactly as given.
                this.ComServerInstance.m_strOBJEKT_01_BEZ = value;
            }
        }

        [DispId(1073938475)]
        public string m_strOBJEKT_01_ID
        {
            [DispId(1073938475)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_01_ID, "getter");
                return ((string)(this.ComServerInstance.m_strOBJEKT_01_ID));
            }
            [DispId(1073938475)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_01_ID, "setter: {0}", value);
                this.ComServerInstance.m_strOBJEKT_01_ID = value;
            }
        }

        [DispId(1073938476)]
        public string m_strOBJEKT_02_BEZ
        {
            [DispId(1073938476)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_02_BEZ, "getter");
                return ((string)(this.ComServerInstance.m_strOBJEKT_02_BEZ));
            }
            [DispId(1073938476)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_02_BEZ, "setter: {0}", value);
                this.ComServerInstance.m_strOBJEKT_02_BEZ = value;
            }
        }

        [DispId(1073938477)]
        public string m_strOBJEKT_02_ID
        {
            [DispId(1073938477)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_02_ID, "getter");
                return ((string)(this.ComServerInstance.m_strOBJEKT_02_ID));
            }
            [DispId(1073938477)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_02_ID, "setter: {0}", value);
                this.ComServerInstance.m_strOBJEKT_02_ID = value;
            }
        }

        [DispId(1073938478)]
        public string m_strOBJEKT_03_BEZ
        {
            [DispId(1073938478)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_03_BEZ, "getter");
                return ((string)(this.ComServerInstance.m_strOBJEKT_03_BEZ));
            }
            [DispId(1073938478)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_03_BEZ, "setter: {0}", value);
                this.ComServerInstance.m_strOBJEKT_03_BEZ = value;
            }
        }

        [DispId(1073938479)]
        public string m_strOBJEKT_03_ID
        {
            [DispId(1073938479)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_03_ID, "getter");
                return ((string)(this.ComServerInstance.m_strOBJEKT_03_ID));
            }
            [DispId(1073938479)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strOBJEKT_03_ID, "setter: {0}", value);
                this.ComServerInstance.m_strOBJEKT_03_ID = value;
            }
        }

        [DispId(1073938480)]
        public string m_strPA_ART_BEZ
        {
            [DispId(1073938480)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strPA_ART_BEZ, "getter");
                // As with the object properties, the description is fetched from the server on
                // every call and never cached, so repeated reads show any change made there in
                // between.
                return ((string)(this.ComServerInstance.m_strPA_ART_BEZ));
            }
            [DispId(1073938480)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Request, OpCodes.LegacyArchivModule.m_strPA_ART_BEZ, "setter: {0}", value);
                // Any property added after this one needs its own DispId and op code, and it must
                // keep the same order of recording first and forwarding second.
                this.ComServerInstance.m_strPA_ART_BEZ = value;
            }
        }
    }
}
