/*
 * Exposes a COM-visible class whose methods each forward one call to ComServerInstance inside a
 * recorder scope. Every method follows the same order. It opens a scope tagged with its opcode and
 * a text form of its first argument, calls the server, stores the boolean result on the scope and
 * returns it. On any exception the error is recorded under the same opcode and rethrown unchanged,
 * while the using declaration still disposes the scope. Only ReadSYS_TORDERELInfos converts its
 * argument through the base class before forwarding.
 */
namespace TorriRio
{
    #pragma warning disable 108, 114, 264, 618, 1570, 1591, 3002, 3008
    using System;
    using System.Runtime.InteropServices;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    
    #nullable disable
    
    
    public partial class CSQLClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, TorriRio.CSQL, TorriRio._CSQL
    {
        /// <summary>
        /// The DispId fixes the dispatch ID that late-bound COM clients use to find this method, so
        /// it must stay unique within the class and unchanged. strBereichId is traced as it was on
        /// entry. Both parameters are passed by ref, so the server may replace them and the caller
        /// sees the new values.
        /// </summary>
        [DispId(1610809393)]
        public bool ReadSYS_BEREICHE([In, Out, MarshalAs(UnmanagedType.Struct)] ref object strBereichId, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.ReadSYS_BEREICHE, strBereichId != null ? strBereichId.ToString() : "<null>");
            // The scope is opened before the try, so a failure inside RecordScope itself is
            // neither recorded as an error nor caught here.
            try
            {
                bool result = ComServerInstance.ReadSYS_BEREICHE(ref strBereichId, ref objBasicTools);
                // The result is stored on the scope only on the success path; the scope ends when
                // the method returns or when the exception leaves it.
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.ReadSYS_BEREICHE, ex);
                // A bare throw keeps the original stack trace, so the caller sees the server's
                // exception after it has been recorded.
                throw;
            }
        }
        
        [DispId(1610809394)]
        public bool ReadSYS_TORDERELInfos([In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.ReadSYS_TORDERELInfos, objBasicTools != null ? objBasicTools.ToString() : "<null>");
            try
            {
                // Unlike the other methods, the CGlobalVars argument is first converted by
                // AsNativeInterface into a plain object held in a local, and that local is what
                // the server receives by ref.
                object legObj_objBasicTools = base.AsNativeInterface(objBasicTools);
                bool result = ComServerInstance.ReadSYS_TORDERELInfos(ref legObj_objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.ReadSYS_TORDERELInfos, ex);
                throw;
            }
        }
        
        /// <summary>
        /// The Update methods pass the record object by value and objBasicTools by ref. The traced
        /// text is the record's ToString, or &lt;null&gt; when no record is given, in which case
        /// null is still forwarded to the server.
        /// </summary>
        [DispId(1610809395)]
        public bool UpdateN_AUFTRAG([In, MarshalAs(UnmanagedType.Interface)] CN_AUFTRAG objN_AUFTRAG, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_AUFTRAG, objN_AUFTRAG != null ? objN_AUFTRAG.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_AUFTRAG(objN_AUFTRAG, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_AUFTRAG, ex);
                throw;
            }
        }
        
        /// <summary>
        /// The null checks only guard the trace text. No argument is validated before forwarding,
        /// so any check is left to the server.
        /// </summary>
        [DispId(1610809396)]
        public bool UpdateN_KZL_KST([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_KST objN_KZL_KST, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_KZL_KST, objN_KZL_KST != null ? objN_KZL_KST.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_KZL_KST(objN_KZL_KST, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_KZL_KST, ex);
                throw;
            }
        }
        
        [DispId(1610809397)]
        public bool UpdateN_PE_ART([In, MarshalAs(UnmanagedType.Interface)] CN_PE_ART objN_PE_ART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_PE_ART, objN_PE_ART != null ? objN_PE_ART.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_PE_ART(objN_PE_ART, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_PE_ART, ex);
                throw;
            }
        }
        
        /// <summary>
        /// Because objBasicTools is passed by ref straight through, any replacement the server
        /// makes reaches the caller even when false is returned.
        /// </summary>
        [DispId(1610809398)]
        public bool UpdateN_KZL_NL([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_NL objN_KZL_NL, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_KZL_NL, objN_KZL_NL != null ? objN_KZL_NL.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_KZL_NL(objN_KZL_NL, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_KZL_NL, ex);
                throw;
            }
        }
        
        /// <summary>
        /// As in every method here, the trace text is built before the call, so it reflects the
        /// record as the caller handed it over.
        /// </summary>
        [DispId(1610809399)]
        public bool UpdateN_KZL_SACHGEBIET([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_KZL_SACHGEBIET, objN_KZL_SACHGEBIET != null ? objN_KZL_SACHGEBIET.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_KZL_SACHGEBIET(objN_KZL_SACHGEBIET, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_KZL_SACHGEBIET, ex);
                throw;
            }
        }
        
        /// <summary>
        /// The bool from the server is returned unchanged, and this adapter adds no meaning to true
        /// or false beyond recording it on the scope.
        /// </summary>
        [DispId(1610809400)]
        public bool UpdateN_KZL_UNTERNEHMEN([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Api, OpCodes.LegacySql2Module.UpdateN_KZL_UNTERNEHMEN, objN_KZL_UNTERNEHMEN != null ? objN_KZL_UNTERNEHMEN.ToString() : "<null>");
            try
            {
                bool result = ComServerInstance.UpdateN_KZL_UNTERNEHMEN(objN_KZL_UNTERNEHMEN, ref objBasicTools);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.UpdateN_KZL_UNTERNEHMEN, ex);
                // Rethrowing after RecordError means every failure is logged once here and still
                // reaches the COM caller as an error.
                throw;
            }
        }
    }
}
