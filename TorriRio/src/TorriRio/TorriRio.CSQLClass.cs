/*
 * Wraps two calls to ComServerInstance, each inside a recording scope that is opened before the
 * call and disposed when the method exits. On success the result is stored on the scope before it
 * is returned. On failure the error is recorded under the same operation code, and the exception
 * is then rethrown unchanged.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
	{
        /// <summary>
        /// COM clients that bind late call members by these dispatch ids, so changing an id breaks
        /// those callers.
        /// </summary>
        [DispId(1610809437)]
        public bool GetRAInfosFromRA_AZ([In, MarshalAs(UnmanagedType.BStr)] string strRA_AZ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_AKTEN_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_AJ_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_PARTNER, [In, Out] ref int lngRA_PARTNER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_REFERAT, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_ROLLE, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_RUBRUM, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_SB, [In, Out] ref int lngRA_SB_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_STANDORT, [In, Out] ref int lngREGISTER_JAHR, [In, Out] ref int lngREGISTER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSYSTIMESTAMP, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // The scope is keyed by operation code with the file reference as its argument; `using
            // var` disposes it on every exit, including a throw.
            using var __recorderScope = DmsRecorder.RecordScope(Reasons.COMBridge, OpCodes.LegacySql2Module.GetRAInfosFromRA_AZ, strRA_AZ);
            try {
                // Each ref argument is passed straight through, so values the server writes flow
                // back to the COM caller through the In/Out marshaling.
                bool returnValue = ComServerInstance.GetRAInfosFromRA_AZ(strRA_AZ, ref strRA_AKTEN_NR, ref strAUFTRAG_AJ_NR, ref strMANDANT_ID, ref strMANDANT_NR, ref strRA_PARTNER, ref lngRA_PARTNER_NR, ref strRA_REFERAT, ref strRA_ROLLE, ref strRA_RUBRUM, ref strRA_SB, ref lngRA_SB_NR, ref strRA_STANDORT, ref lngREGISTER_JAHR, ref lngREGISTER_NR, ref strSYSTIMESTAMP, ref objBasicTools);
                // This runs only on the success path, so a failed call ends its scope without a
                // return value.
                __recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            } catch (Exception __exception) {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.GetRAInfosFromRA_AZ, __exception);
                // A bare `throw` keeps the original stack trace, and the COM caller receives the
                // failure as an error HRESULT.
                throw;
            }
        }

        [DispId(1610809440)]
        public bool UpdateSYS_TORDEREL_PHX_UuebernahmeDatum([In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // A null `objBasicTools` is logged as the text "<null>" rather than failing before the
            // server call.
            using var __recorderScope = DmsRecorder.RecordScope(Reasons.COMBridge, OpCodes.LegacySql2Module.UpdateSYS_TORDEREL_PHX_UuebernahmeDatum, objBasicTools?.ToString() ?? "<null>");
            try {
                // The server may replace `objBasicTools`, and the caller then receives the new
                // reference.
                bool returnValue = ComServerInstance.UpdateSYS_TORDEREL_PHX_UuebernahmeDatum(ref objBasicTools);
                __recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            } catch (Exception __exception) {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateSYS_TORDEREL_PHX_UuebernahmeDatum, __exception);
                throw;
            }
        }
    }
}
