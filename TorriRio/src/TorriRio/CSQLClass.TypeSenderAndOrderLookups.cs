/*
 * Wraps a legacy COM server so that its lookup functions can be called through the CSQL and _CSQL
 * interfaces, and records every call. Each method opens a recorder scope with an opcode and its
 * first string argument. It then passes all arguments unchanged to ComServerInstance, which comes
 * from the base class, converts the result to bool, stores it on the scope and returns it. Any
 * exception from the call or the conversion is logged through DmsRecorder.RecordError and then
 * rethrown. The using block disposes the scope on both the success path and the failure path.
 */
namespace TorriRio {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    
    
    public partial class CSQLClass : global::Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CSQL, _CSQL {
        
        /// <summary>
        /// Late-bound COM callers reach this method through its dispatch ID, so the ID must not
        /// change. The five methods use consecutive IDs.
        /// </summary>
        [DispIdAttribute(1610809376)]
        public bool GetPE_ART_BEZ_FROM_PREFIX([InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strPE_ART_BEZ_PREFIX, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // The scope records the prefix as it was on entry. Any value the server writes back
            // through the ref parameter never reaches the recorder; only the bool result is
            // recorded.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PinnedFunctionCall, OpCodes.LegacySqlModule.GetPE_ART_BEZ_FROM_PREFIX, strPE_ART_BEZ_PREFIX)) {
                try {
                    // objBasicTools is passed by ref, so the server may replace the caller's
                    // reference. If the result cannot be converted to bool, the conversion throws
                    // inside the try and is logged the same way as a server failure.
                    bool returnValue = ((bool)(this.ComServerInstance.GetPE_ART_BEZ_FROM_PREFIX(ref strPE_ART_BEZ_PREFIX, ref objBasicTools)));
                    // The return value is recorded only on success. When an exception occurs, the
                    // scope is disposed without one.
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetPE_ART_BEZ_FROM_PREFIX, exception);
                    // A bare throw rethrows the same exception with its original stack trace. The
                    // error has already been recorded under the same opcode as the scope.
                    throw;
                }
            }
        }
        
        [DispIdAttribute(1610809377)]
        public bool GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string strABS_EMPF_NR, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // The recipient number is passed by value, so the caller's string cannot be changed.
            // objBasicTools is the only argument the server can write back.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PinnedFunctionCall, OpCodes.LegacySqlModule.GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR, strABS_EMPF_NR)) {
                try {
                    bool returnValue = ((bool)(this.ComServerInstance.GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR(strABS_EMPF_NR, ref objBasicTools)));
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR, exception);
                    throw;
                }
            }
        }
        
        [DispIdAttribute(1610809378)]
        public bool GetAUFTR_INFOS_FROM_AJ_AUFTR_NR([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string strAUFTRAG_AJ_NR, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ABRECHNUNG, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ABWICKLUNG, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ANLAGEDATUM, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_ARTENGRUPPE, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_BEZ, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_KST, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_NL, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_SACHGEBIET, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_UNTERNEHMEN, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_VERANTW, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_VJ, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_WJ, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_NR, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // Only strAUFTRAG_AJ_NR is recorded, and it is the only one of the fifteen strings
            // passed by value. The fourteen ref strings and objBasicTools follow it in declared
            // order.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PinnedFunctionCall, OpCodes.LegacySqlModule.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR, strAUFTRAG_AJ_NR)) {
                try {
                    // Arguments reach the server by position, so reordering them here would hand
                    // values to the wrong server parameters.
                    bool returnValue = ((bool)(this.ComServerInstance.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR(strAUFTRAG_AJ_NR, ref strAUFTRAG_ABRECHNUNG, ref strAUFTRAG_ABWICKLUNG, ref strAUFTRAG_ANLAGEDATUM, ref strAUFTRAG_ARTENGRUPPE, ref strAUFTRAG_BEZ, ref strAUFTRAG_KST, ref strAUFTRAG_NL, ref strAUFTRAG_SACHGEBIET, ref strAUFTRAG_UNTERNEHMEN, ref strAUFTRAG_VERANTW, ref strAUFTRAG_VJ, ref strAUFTRAG_WJ, ref strMANDANT_ID, ref strMANDANT_NR, ref objBasicTools)));
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetAUFTR_INFOS_FROM_AJ_AUFTR_NR, exception);
                    throw;
                }
            }
        }
        
        [DispIdAttribute(1610809379)]
        public bool GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ([InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strPE_DOKUART_BEZ, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strPE_DOKUART_NR, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // Only the description is recorded. strPE_DOKUART_NR is also passed by ref, so the
            // server may change both strings, and neither new value reaches the recorder.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PinnedFunctionCall, OpCodes.LegacySqlModule.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ, strPE_DOKUART_BEZ)) {
                try {
                    bool returnValue = ((bool)(this.ComServerInstance.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ(ref strPE_DOKUART_BEZ, ref strPE_DOKUART_NR, ref objBasicTools)));
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ, exception);
                    throw;
                }
            }
        }
        
        [DispIdAttribute(1610809380)]
        public bool GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR([InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.BStr)] ref string strPE_DOKUART_NR, [InAttribute()] [OutAttribute()] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools) {
            // Unlike the other four methods, this one takes its opcode from
            // OpCodes.LegacySql2Module. The catch block uses the same opcode, so scope and error
            // records carry matching codes.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PinnedFunctionCall, OpCodes.LegacySql2Module.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR, strPE_DOKUART_NR)) {
                try {
                    bool returnValue = ((bool)(this.ComServerInstance.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR(ref strPE_DOKUART_NR, ref objBasicTools)));
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception exception) {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR, exception);
                    throw;
                }
            }
        }
    }
}
