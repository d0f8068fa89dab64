/*
 * Forwards seven COM dispatch calls to ComServerInstance, wrapping each one in a recorder scope.
 * The calls either fill code-table objects or convert between names and numbers. Every method runs
 * the same steps in order: open a scope tagged LegacyPublicApi with its opcode and its input, call
 * the server with the same arguments, store the boolean result on the scope, and return it.
 * Failures are logged through RecordError with the same opcode and then rethrown as-is. Values the
 * server writes into ref parameters go straight back to the COM caller.
 */
namespace TorriRio;

using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;


public partial class CSQLClass: BaseCoClass, CSQL, _CSQL {
    /// <summary>
    /// DispIds run in sequence from here to 1610809375. Late-bound clients call by these numbers,
    /// so changing one breaks any caller that cached it.
    /// </summary>
    [DispId(1610809369)]
    public bool FillN_KZL_SACHGEBIET([In][MarshalAs(UnmanagedType.Interface)] CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        // The null check keeps logging from throwing before the server call when a client passes
        // no table object. The scope is disposed on every exit, including after a rethrow.
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.FillN_KZL_SACHGEBIET, objN_KZL_SACHGEBIET?.ToString() ?? "<null>");

        try {
            // objBasicTools is passed by ref, so any object the server assigns to it reaches the
            // COM caller.
            bool result = this.ComServerInstance.FillN_KZL_SACHGEBIET(objN_KZL_SACHGEBIET, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            // The error is logged under the same opcode as the scope, then rethrown without an
            // operand to keep the original stack trace. The scope closes with no return value set.
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_KZL_SACHGEBIET, ex);
            throw;
        }
    }

    [DispId(1610809370)]
    public bool FillN_KZL_KST([In][MarshalAs(UnmanagedType.Interface)] CN_KZL_KST objN_KZL_KST, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.FillN_KZL_KST, objN_KZL_KST?.ToString() ?? "<null>");

        try {
            bool result = this.ComServerInstance.FillN_KZL_KST(objN_KZL_KST, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_KZL_KST, ex);
            throw;
        }
    }

    [DispId(1610809371)]
    public bool FillN_PE_ART([In][MarshalAs(UnmanagedType.Interface)] CN_PE_ART objN_PE_ART, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.FillN_PE_ART, objN_PE_ART?.ToString() ?? "<null>");

        try {
            bool result = this.ComServerInstance.FillN_PE_ART(objN_PE_ART, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_PE_ART, ex);
            throw;
        }
    }

    [DispId(1610809372)]
    public bool GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ([In][MarshalAs(UnmanagedType.BStr)] string strABS_EMPF_BEZ, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strABS_EMPF_NR, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        // Only the name is recorded, and the number the server writes into strABS_EMPF_NR does not
        // appear in the scope.
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ, strABS_EMPF_BEZ);

        try {
            bool result = this.ComServerInstance.GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ(strABS_EMPF_BEZ, ref strABS_EMPF_NR, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ, ex);
            throw;
        }
    }

    [DispId(1610809373)]
    public bool GetPA_ART_BEZ_FROM_PREFIX([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strPA_ART_BEZ_PREFIX, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        // The scope captures the prefix as passed in, before the server call, so the recorded
        // argument never reflects what the server writes back.
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.GetPA_ART_BEZ_FROM_PREFIX, strPA_ART_BEZ_PREFIX);

        try {
            bool result = this.ComServerInstance.GetPA_ART_BEZ_FROM_PREFIX(ref strPA_ART_BEZ_PREFIX, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetPA_ART_BEZ_FROM_PREFIX, ex);
            throw;
        }
    }

    [DispId(1610809374)]
    public bool GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strPNR, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        // The same in/out pattern applies here: whatever the server assigns to strPNR returns to
        // the caller, while the log keeps the incoming staff number.
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr, strPNR);

        try {
            bool result = this.ComServerInstance.GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr(ref strPNR, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr, ex);
            throw;
        }
    }

    [DispId(1610809375)]
    public bool GetMitarbeiter_PNrFROM_Mitarbeiter_Langname([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strLangname, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
        // This is the reverse lookup of the method above, and the recorded argument is the name as
        // supplied.
        using var scope = DmsRecorder.RecordScope(Reasons.LegacyPublicApi, OpCodes.LegacySqlModule.GetMitarbeiter_PNrFROM_Mitarbeiter_Langname, strLangname);

        try {
            bool result = this.ComServerInstance.GetMitarbeiter_PNrFROM_Mitarbeiter_Langname(ref strLangname, ref objBasicTools);
            scope.SetScopeReturnValue(result);
            return result;
        } catch (Exception ex) {
            DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetMitarbeiter_PNrFROM_Mitarbeiter_Langname, ex);
            throw;
        }
    }
}
