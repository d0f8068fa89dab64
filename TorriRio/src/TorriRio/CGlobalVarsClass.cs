/*
 * Reads and writes seven search settings, six flags and one day count, directly on the matching
 * member of ComServerInstance, with no caching or checking, so the server object is the only place
 * the values live. Every getter and setter first writes a DmsRecorder entry tagged with an op code
 * for that property, then does the read or write. The constructor records a scope instead.
 * Late-bound COM clients reach each property through the dispatch id placed on the property and on
 * both of its accessors.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace TorriRio;

public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
{
    private IDmsBackendSessionManager _backendSessionManager;
    private ISaperionApplication _application;
    private IDateTimeHelperService _dateTimeHelperService;
    private object _protocol;
    private object _objDms;
    private CI_ARCHIV _m_AktProfile;
    private CSQL _m_SQL;

    /// <summary>
    /// COM clients can only create the class through a public parameterless constructor. The
    /// recording scope from the using declaration is disposed when the constructor body ends, so it
    /// covers construction and nothing else.
    /// </summary>
    public CGlobalVarsClass()
    {
        using var _ = DmsRecorder.RecordScope(Reasons.Constructor, OpCodes.LegacyGlobalVarsModule.CGlobalVarsConstructor, "constructor");
    }

    /// <summary>
    /// Dispatch ids run consecutively through the class, one per property, and each id is repeated
    /// on both accessors. IDispatch clients may bind to these numbers, so renumbering or reordering
    /// them breaks existing callers.
    /// </summary>
    [DispId(1073938432)]
    public bool m_bInaktiveMDT
    {
        [DispId(1073938432)]
        get
        {
            // The recording comes before the server read, so the trace shows the access even if
            // reading ComServerInstance throws.
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveMDT, "getter");
            return ComServerInstance.m_bInaktiveMDT;
        }
        [DispId(1073938432)]
        set
        {
            // The record is written before the assignment, so a trace entry with the attempted
            // value exists even if the server write fails. The value is boxed into the argument
            // array to fill the {0} placeholder.
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveMDT, "setter: {0}", new object[] { value });
            ComServerInstance.m_bInaktiveMDT = value;
        }
    }

    [DispId(1073938433)]
    public bool m_bInaktiveUNT
    {
        [DispId(1073938433)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveUNT, "getter");
            return ComServerInstance.m_bInaktiveUNT;
        }
        [DispId(1073938433)]
        set
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveUNT, "setter: {0}", new object[] { value });
            ComServerInstance.m_bInaktiveUNT = value;
        }
    }

    [DispId(1073938434)]
    public bool m_bInaktiveNL
    {
        [DispId(1073938434)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveNL, "getter");
            return ComServerInstance.m_bInaktiveNL;
        }
        [DispId(1073938434)]
        set
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveNL, "setter: {0}", new object[] { value });
            ComServerInstance.m_bInaktiveNL = value;
        }
    }

    [DispId(1073938435)]
    public bool m_bInaktiveKST
    {
        [DispId(1073938435)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveKST, "getter");
            return ComServerInstance.m_bInaktiveKST;
        }
        [DispId(1073938435)]
        set
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveKST, "setter: {0}", new object[] { value });
            ComServerInstance.m_bInaktiveKST = value;
        }
    }

    [DispId(1073938436)]
    public bool m_bInaktiveSG
    {
        [DispId(1073938436)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveSG, "getter");
            return ComServerInstance.m_bInaktiveSG;
        }
        [DispId(1073938436)]
        set
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bInaktiveSG, "setter: {0}", new object[] { value });
            ComServerInstance.m_bInaktiveSG = value;
        }
    }

    [DispId(1073938437)]
    public bool m_bBatch
    {
        [DispId(1073938437)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bBatch, "getter");
            return ComServerInstance.m_bBatch;
        }
        [DispId(1073938437)]
        set
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_bBatch, "setter: {0}", new object[] { value });
            ComServerInstance.m_bBatch = value;
        }
    }

    /// <summary>
    /// Because the type is short, the day window is limited to -32768 through 32767. Nothing here
    /// checks the range, so zero or negative values such as -5 reach the server unchanged.
    /// </summary>
    [DispId(1073938438)]
    public short m_iMdtenDerLetztenNTage
    {
        [DispId(1073938438)]
        get
        {
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_iMdtenDerLetztenNTage, "getter");
            return ComServerInstance.m_iMdtenDerLetztenNTage;
        }
        [DispId(1073938438)]
        set
        {
            // As with the flags, the attempted day count is logged before ComServerInstance
            // receives it.
            DmsRecorder.Record(Reasons.Property, OpCodes.LegacyGlobalVarsModule.m_iMdtenDerLetztenNTage, "setter: {0}", new object[] { value });
            ComServerInstance.m_iMdtenDerLetztenNTage = value;
        }
    }
}
