/*
 * Exposes a fixed set of boolean and string settings to COM clients through late-bound dispatch.
 * Each accessor follows one pattern: it first writes a diagnostic record keyed by the property's
 * own op code and a short action text, then reads or writes the same-named member on the base
 * class's ComServerInstance. Beyond what BaseCoClass supplies, the class holds no state that the
 * shown accessors use, so every value lives in the COM server. Construction records its own scope
 * and does nothing else.
 */
namespace TorriRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using Microsoft.CSharp.RuntimeBinder;

    [ComVisible(true),
    ClassInterface(ClassInterfaceType.AutoDispatch),
    ProgId("TorriRio.CSQL"),
    DmsLegacyProgId("WelriRexStdDMSBLegacy.CSQL"),
    Guid("1BE8E995-B388-485D-AFEF-07A7B12ACC0A"),
    TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        private CGlobalVars _objBasicTools;

        /// <summary>
        /// The using block is empty, so the recording scope is disposed right after it is opened;
        /// the constructor does no setup of its own beyond what BaseCoClass does.
        /// </summary>
        public CSQLClass()
        {
            using(DmsRecorder.RecordScope(Reasons.LegacyOcx, OpCodes.LegacySqlModule.CSqlConstructor, "constructor"))
            {}
        }
        
        /// <summary>
        /// Each property carries the same DispId on itself and on both accessors, so a late-bound
        /// caller resolves the get and the put to one dispatch member; the IDs rise by one per
        /// property, and changing one would break clients bound to the old number.
        /// </summary>
        [DispId(1073938432)]
        public bool m_bFach
        {
            [DispId(1073938432)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFach, "getter");
                // The record is written before the COM call, so a read that throws is still
                // logged.
                return base.ComServerInstance.m_bFach;
            }
            [DispId(1073938432)]
            set
            {
                // The new value goes into the record before it is forwarded, so a failed write
                // still shows the value that was attempted.
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFach, "setter: {0}", value);
                base.ComServerInstance.m_bFach = value;
            }
        }

        [DispId(1073938433)]
        public string m_strStammdaten
        {
            // Strings cross the COM boundary as BSTRs in both directions, matching what dispatch
            // clients pass and expect.
            [DispId(1073938433)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strStammdaten, "getter");
                return base.ComServerInstance.m_strStammdaten;
            }
            [DispId(1073938433)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The value is passed as the single format argument for the setter text; the "{0}"
                // placeholder is how it appears in the record.
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strStammdaten, "setter: {0}", value);
                base.ComServerInstance.m_strStammdaten = value;
            }
        }

        [DispId(1073938434)]
        public string m_strAblageMaskeDDMA
        {
            [DispId(1073938434)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strAblageMaskeDDMA, "getter");
                return base.ComServerInstance.m_strAblageMaskeDDMA;
            }
            [DispId(1073938434)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strAblageMaskeDDMA, "setter: {0}", value);
                base.ComServerInstance.m_strAblageMaskeDDMA = value;
            }
        }

        [DispId(1073938435)]
        public string m_strTorderelModellVersion
        {
            [DispId(1073938435)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // Getters never cache: each read goes to the COM server again, so values changed
                // on the server side are always current.
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strTorderelModellVersion, "getter");
                return base.ComServerInstance.m_strTorderelModellVersion;
            }
            [DispId(1073938435)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strTorderelModellVersion, "setter: {0}", value);
                base.ComServerInstance.m_strTorderelModellVersion = value;
            }
        }

        [DispId(1073938436)]
        public string m_strTorderelModellBuild
        {
            [DispId(1073938436)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strTorderelModellBuild, "getter");
                return base.ComServerInstance.m_strTorderelModellBuild;
            }
            [DispId(1073938436)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_strTorderelModellBuild, "setter: {0}", value);
                base.ComServerInstance.m_strTorderelModellBuild = value;
            }
        }

        /// <summary>
        /// Boolean properties carry no MarshalAs attribute and use the interop default for bool.
        /// </summary>
        [DispId(1073938437)]
        public bool m_bFuBPostaus
        {
            [DispId(1073938437)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFuBPostaus, "getter");
                return base.ComServerInstance.m_bFuBPostaus;
            }
            [DispId(1073938437)]
            set
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFuBPostaus, "setter: {0}", value);
                base.ComServerInstance.m_bFuBPostaus = value;
            }
        }

        [DispId(1073938438)]
        public bool m_bFuBPostein
        {
            [DispId(1073938438)]
            get
            {
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFuBPostein, "getter");
                return base.ComServerInstance.m_bFuBPostein;
            }
            [DispId(1073938438)]
            set
            {
                // Like every setter here, this one records and forwards without checking the
                // value.
                DmsRecorder.Record(Reasons.LegacyOcxProperty, OpCodes.LegacySqlModule.m_bFuBPostein, "setter: {0}", value);
                base.ComServerInstance.m_bFuBPostein = value;
            }
        }
    }
}
