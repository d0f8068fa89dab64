/*
 * Wraps a COM server object in a late-bindable class. Every string property reads or writes the
 * member of ComServerInstance with the same name, with no caching or conversion in between. Each
 * accessor calls DmsRecorder.Record first, tagged with Reasons.Runtime and an opcode specific to
 * that property, so the record exists even if the forwarded access then fails. Getters record only
 * that a read happened, while setters also pass the incoming value as a format argument.
 */
namespace TorriRio
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interop.Adapter;

    public partial class CI_ARCHIVClass : BaseCoClass, CI_ARCHIV, _CI_ARCHIV
    {
        /// <summary>
        /// The same DispId sits on the property and on both accessors, so IDispatch callers reach
        /// get and set under one member id. The ids run consecutively across the properties, and
        /// changing one would break clients that bind by id.
        /// </summary>
        [DispId(0x4003003F)]
        public string m_strPERSONAL_NR
        {
            // The returned string crosses the COM boundary as a BSTR, matching the marshalling
            // declared on the setter's parameter.
            [DispId(0x4003003F)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strPERSONAL_NR, "getter");
                return this.ComServerInstance.m_strPERSONAL_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x4003003F)]
            set
            {
                // The value is logged and then forwarded unchanged, including null or empty
                // strings, because this class applies no check before the assignment.
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strPERSONAL_NR, "setter: {0}", value);
                this.ComServerInstance.m_strPERSONAL_NR = value;
            }
        }

        [DispId(0x40030040)]
        public string m_strPRIVAT_CHECK
        {
            [DispId(0x40030040)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // Like every getter here, the log entry carries no result, because Record runs
                // before the server is read.
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strPRIVAT_CHECK, "getter");
                return this.ComServerInstance.m_strPRIVAT_CHECK;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x40030040)]
            set
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strPRIVAT_CHECK, "setter: {0}", value);
                this.ComServerInstance.m_strPRIVAT_CHECK = value;
            }
        }

        [DispId(0x40030041)]
        public string m_strRA_AKTEN_NR
        {
            [DispId(0x40030041)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_AKTEN_NR, "getter");
                return this.ComServerInstance.m_strRA_AKTEN_NR;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x40030041)]
            set
            {
                // Logging comes before the assignment, so the record shows the attempted value
                // even when the assignment throws.
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_AKTEN_NR, "setter: {0}", value);
                this.ComServerInstance.m_strRA_AKTEN_NR = value;
            }
        }

        [DispId(0x40030042)]
        public string m_strRA_AZ
        {
            [DispId(0x40030042)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_AZ, "getter");
                return this.ComServerInstance.m_strRA_AZ;
            }
            // The attribute order differs from the neighbouring setters, but attribute order has
            // no effect on the resulting metadata.
            [DispId(0x40030042)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_AZ, "setter: {0}", value);
                this.ComServerInstance.m_strRA_AZ = value;
            }
        }

        [DispId(0x40030043)]
        public string m_strRA_REFERAT
        {
            [DispId(0x40030043)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_REFERAT, "getter");
                return this.ComServerInstance.m_strRA_REFERAT;
            }
            [DispId(0x40030043)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_REFERAT, "setter: {0}", value);
                this.ComServerInstance.m_strRA_REFERAT = value;
            }
        }

        [DispId(0x40030044)]
        public string m_strRA_ROLLE
        {
            [DispId(0x40030044)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_ROLLE, "getter");
                return this.ComServerInstance.m_strRA_ROLLE;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x40030044)]
            set
            {
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_ROLLE, "setter: {0}", value);
                this.ComServerInstance.m_strRA_ROLLE = value;
            }
        }

        [DispId(0x40030045)]
        public string m_strRA_RUBRUM
        {
            [DispId(0x40030045)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // Each property uses its own OpCodes.LegacyArchivModule2 member, so an accessor
                // copied without changing the opcode would file its records under the wrong field.
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_RUBRUM, "getter");
                return this.ComServerInstance.m_strRA_RUBRUM;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x40030045)]
            set
            {
                // Nothing here stores the value locally, so a later get reads it back from the
                // server, and the server decides what the getter returns.
                DmsRecorder.Record(Reasons.Runtime, OpCodes.LegacyArchivModule2.m_strRA_RUBRUM, "setter: {0}", value);
                this.ComServerInstance.m_strRA_RUBRUM = value;
            }
        }
    }
}
