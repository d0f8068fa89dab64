/*
 * Each method wraps one legacy COM database call in the same way. It opens a recording scope with
 * an operation code and a summary of the input, passes all arguments unchanged to
 * ComServerInstance, stores the server's boolean result on the scope and returns it. If the server
 * throws, the error is recorded under the same operation code and the original exception is
 * rethrown, so callers see exactly what the server produced.
 */
namespace TorriRio {
    using System;
    using System.Runtime.InteropServices;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    
    
    public partial class CSQLClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CSQL, _CSQL {

        /// <summary>
        /// The DispId must stay equal to the id in the COM interface, because late-bound callers
        /// dispatch by this number. The ref strings are passed straight through, so any values the
        /// server writes into them reach the caller unchanged.
        /// </summary>
        [DispId(1610809443)]
        public bool GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX([In, MarshalAs(UnmanagedType.BStr)] string strAUFTRAG_AJ_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ABRECHNUNG, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ABWICKLUNG, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ANLAGEDATUM, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ARTENGRUPPE, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_BEZ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_KST, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_NL, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_SACHGEBIET, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_UNTERNEHMEN, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_VERANTW, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_VJ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_WJ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_KST_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_KST_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_NL_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_NL_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_SACHGEBIET_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_SACHGEBIET_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_UNTERNEHMEN_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_UNTERNEHMEN_NR, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // Only strAUFTRAG_AJ_NR is recorded as input; the ref strings and objBasicTools are
            // not captured by the scope.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.ProxyToAdapter, OpCodes.LegacySql2Module.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX, strAUFTRAG_AJ_NR)) {
                try {
                    bool retVal = ComServerInstance.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX(strAUFTRAG_AJ_NR, ref strAUFTRAG_ABRECHNUNG, ref strAUFTRAG_ABWICKLUNG, ref strAUFTRAG_ANLAGEDATUM, ref strAUFTRAG_ARTENGRUPPE, ref strAUFTRAG_BEZ, ref strAUFTRAG_KST, ref strAUFTRAG_NL, ref strAUFTRAG_SACHGEBIET, ref strAUFTRAG_UNTERNEHMEN, ref strAUFTRAG_VERANTW, ref strAUFTRAG_VJ, ref strAUFTRAG_WJ, ref strMANDANT_ID, ref strMANDANT_NR, ref strAUFTRAG_KST_ID, ref strAUFTRAG_KST_NR, ref strAUFTRAG_NL_ID, ref strAUFTRAG_NL_NR, ref strAUFTRAG_SACHGEBIET_ID, ref strAUFTRAG_SACHGEBIET_NR, ref strAUFTRAG_UNTERNEHMEN_ID, ref strAUFTRAG_UNTERNEHMEN_NR, ref objBasicTools);
                    // The return value is attached only when the server call completes; on an
                    // exception this line is skipped and the scope closes without one.
                    recorderScope.SetScopeReturnValue(retVal);
                    return retVal;
                } catch (Exception exception) {
                    // The catch sits inside the using block, so the error is recorded while the
                    // scope is still open, and the scope is disposed only after the rethrow leaves
                    // it.
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX, exception);
                    // A bare throw keeps the original exception and its stack trace, so the caller
                    // sees the server's failure rather than a new one.
                    throw;
                }
            }
        }

        [DispId(1610809446)]
        public bool FillN_ABS_EMPF([In, MarshalAs(UnmanagedType.Interface)] CN_ABS_EMPF objN_ABS_EMPF, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // The null check stops building the log text from throwing before the server is
            // reached. With objN_ABS_EMPF null, the scope records "<null>" and null is still
            // passed to the server.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.ProxyToAdapter, OpCodes.LegacySql2Module.FillN_ABS_EMPF, objN_ABS_EMPF != null ? objN_ABS_EMPF.ToString() : "<null>")) {
                try {
                    // objBasicTools is passed by ref, so any object the server assigns to it is
                    // handed back to the caller.
                    bool retVal = ComServerInstance.FillN_ABS_EMPF(objN_ABS_EMPF, ref objBasicTools);
                    recorderScope.SetScopeReturnValue(retVal);
                    return retVal;
                } catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.FillN_ABS_EMPF, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same pattern as FillN_ABS_EMPF. A new method of this kind must use one matching opcode
        /// in both RecordScope and RecordError, so that its scope and its errors share a code.
        /// </summary>
        [DispId(1610809447)]
        public bool InsertN_ABS_EMPF([In, MarshalAs(UnmanagedType.Interface)] CN_ABS_EMPF objN_ABS_EMPF, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.ProxyToAdapter, OpCodes.LegacySql2Module.InsertN_ABS_EMPF, objN_ABS_EMPF != null ? objN_ABS_EMPF.ToString() : "<null>")) {
                try {
                    bool retVal = ComServerInstance.InsertN_ABS_EMPF(objN_ABS_EMPF, ref objBasicTools);
                    recorderScope.SetScopeReturnValue(retVal);
                    return retVal;
                } catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_ABS_EMPF, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// The boolean comes straight from the server, so false is returned as is and is not
        /// treated as an error; only exceptions reach RecordError.
        /// </summary>
        [DispId(1610809448)]
        public bool UpdateN_ABS_EMPF([In, MarshalAs(UnmanagedType.Interface)] CN_ABS_EMPF objN_ABS_EMPF, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.ProxyToAdapter, OpCodes.LegacySql2Module.UpdateN_ABS_EMPF, objN_ABS_EMPF != null ? objN_ABS_EMPF.ToString() : "<null>")) {
                try {
                    bool retVal = ComServerInstance.UpdateN_ABS_EMPF(objN_ABS_EMPF, ref objBasicTools);
                    recorderScope.SetScopeReturnValue(retVal);
                    return retVal;
                } catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_ABS_EMPF, exception);
                    throw;
                }
            }
        }
    }
}
