/*
 * Passes a three-property record and its Clear through to ComServerInstance, holding no values in
 * this class. Each accessor first writes a StateTransition trace entry naming the property, plus
 * the incoming value for setters, then reads or writes the matching member on ComServerInstance.
 * Construction and Clear are traced as InterfaceOperation scopes instead.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio;

/// <summary>
/// AutoDispatch exposes the members through late binding only, so the DispId numbers below are how
/// late-bound callers reach each member and must stay unchanged.
/// </summary>
[Guid("C2595811-3B3A-4D9B-85C3-115861A80E23")]
[ComVisible(true)]
[DmsLegacyProgId("RalvaNixDMSBLegacy.CN_MANDANT_KATEGORIE")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
[ProgId("TorriRio.CN_MANDANT_KATEGORIE")]
public class CN_MANDANT_KATEGORIEClass : BaseCoClass, CN_MANDANT_KATEGORIE, _CN_MANDANT_KATEGORIE
{
    [DispId(1073938432)]
    public string m_strTableName
    {
        [DispId(1073938432)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strTableName, "getter");
            return ComServerInstance.m_strTableName;
        }
        [DispId(1073938432)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            // The value is traced before the assignment, so it appears in the trace even if the
            // write on ComServerInstance throws.
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strTableName, "setter: {0}", value);
            ComServerInstance.m_strTableName = value;
        }
    }

    [DispId(1073938433)]
    public string m_strMANDANT_KATEGORIE
    {
        [DispId(1073938433)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strMANDANT_KATEGORIE, "getter");
            return ComServerInstance.m_strMANDANT_KATEGORIE;
        }
        [DispId(1073938433)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strMANDANT_KATEGORIE, "setter: {0}", value);
            ComServerInstance.m_strMANDANT_KATEGORIE = value;
        }
    }

    [DispId(1073938434)]
    public string m_strSYSTIMESTAMP
    {
        [DispId(1073938434)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strSYSTIMESTAMP, "getter");
            return ComServerInstance.m_strSYSTIMESTAMP;
        }
        [DispId(1073938434)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            DmsRecorder.Record(Reasons.StateTransition, OpCodes.LegacyMandantKategorieModule.m_strSYSTIMESTAMP, "setter: {0}", value);
            ComServerInstance.m_strSYSTIMESTAMP = value;
        }
    }

    public CN_MANDANT_KATEGORIEClass()
    {
        // The scope is opened and disposed with nothing inside, so construction leaves only the
        // scope's open and close in the trace.
        using (DmsRecorder.RecordScope(Reasons.InterfaceOperation, OpCodes.LegacyMandantKategorieModule.CN_MANDANT_KATEGORIEConstructor, "constructor"))
        {
        }
    }

    [DispId(1610809345)]
    public bool Clear()
    {
        bool result;
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InterfaceOperation, OpCodes.LegacyMandantKategorieModule.Clear, null))
            try
            {
                result = ComServerInstance.Clear();
                // Attaching the result before the scope is disposed lets the closing trace entry
                // carry it.
                recorderScope.SetScopeReturnValue(result);
            }
            catch (Exception ex)
            {
                // The error is recorded under the Clear op code and rethrown with throw;, which
                // keeps the original stack trace, while the using statement still disposes the
                // scope.
                DmsRecorder.RecordError(OpCodes.LegacyMandantKategorieModule.Clear, ex);
                throw;
            }
        return result;
    }
}
