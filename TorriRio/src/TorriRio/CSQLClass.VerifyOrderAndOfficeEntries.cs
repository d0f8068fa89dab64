/*
 * Six COM-visible methods of the partial CSQLClass each pass one existence check to
 * ComServerInstance and wrap it in the same recording logic. Each call opens a recorder scope
 * marked as a cross-process call, tagged with its own opcode and the argument's text. On success
 * it stores the boolean result in that scope. On failure it records the exception under the same
 * opcode and rethrows it. The ref parameters are passed straight through, so whatever the server
 * writes into them reaches the COM caller.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using TorriRio;

namespace TorriRio
{
    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        /// <summary>
        /// COM callers that bind late dispatch by these numbers, so each DispId must stay unique
        /// and must not change. The six values here run consecutively.
        /// </summary>
        [DispId(1610809408)]
        public bool VerifyN_AUFTRAG([In, MarshalAs(UnmanagedType.Interface)] CN_AUFTRAG objN_AUFTRAG, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The scope label comes from ToString, and a null argument yields "<null>" instead of
            // throwing. The using block disposes the scope on both return and throw, so the scope
            // closes after the result has been stored or the error recorded.
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_AUFTRAG, objN_AUFTRAG?.ToString() ?? "<null>"))
            {
                try
                {
                    // bVorhanden and objBasicTools go by ref, so values the server assigns are
                    // copied back to the caller. The boolean return value is handled apart from
                    // bVorhanden.
                    bool returnValue = this.ComServerInstance.VerifyN_AUFTRAG(objN_AUFTRAG, ref bVorhanden, ref objBasicTools);
                    // This runs only on the success path, so a scope that ends in an exception
                    // carries no return value.
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    // The error is recorded inside the still-open scope and under the same opcode
                    // as the scope, which lets the two entries be matched.
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_AUFTRAG, ex);
                    // A bare throw keeps the original stack trace for the COM caller, which throw
                    // ex would reset.
                    throw;
                }
            }
        }

        /// <summary>
        /// Same pattern as VerifyN_AUFTRAG. The opcode in RecordScope and RecordError must name
        /// this method, or its entries would be filed under another check.
        /// </summary>
        [DispId(1610809409)]
        public bool VerifyN_KZL_UNTERNEHMEN([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_KZL_UNTERNEHMEN, objN_KZL_UNTERNEHMEN?.ToString() ?? "<null>"))
            {
                try
                {
                    bool returnValue = this.ComServerInstance.VerifyN_KZL_UNTERNEHMEN(objN_KZL_UNTERNEHMEN, ref bVorhanden, ref objBasicTools);
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    // If an exception occurs, this is the only entry that holds its details,
                    // because the scope gets no return value.
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_KZL_UNTERNEHMEN, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same forwarding pattern. DispId 1610809410 continues the sequence.
        /// </summary>
        [DispId(1610809410)]
        public bool VerifyN_KZL_SACHGEBIET([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_KZL_SACHGEBIET, objN_KZL_SACHGEBIET?.ToString() ?? "<null>"))
            {
                try
                {
                    bool returnValue = this.ComServerInstance.VerifyN_KZL_SACHGEBIET(objN_KZL_SACHGEBIET, ref bVorhanden, ref objBasicTools);
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    // Recorded before the rethrow, so the failure is logged even when the caller
                    // swallows the exception.
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_KZL_SACHGEBIET, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same forwarding pattern. A null objN_KZL_NL still reaches the server unchanged; only its
        /// label becomes "&lt;null&gt;".
        /// </summary>
        [DispId(1610809411)]
        public bool VerifyN_KZL_NL([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_NL objN_KZL_NL, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_KZL_NL, objN_KZL_NL?.ToString() ?? "<null>"))
            {
                try
                {
                    bool returnValue = this.ComServerInstance.VerifyN_KZL_NL(objN_KZL_NL, ref bVorhanden, ref objBasicTools);
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_KZL_NL, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same forwarding pattern, with its own opcode in both recorder calls.
        /// </summary>
        [DispId(1610809412)]
        public bool VerifyN_KZL_KST([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_KST objN_KZL_KST, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_KZL_KST, objN_KZL_KST?.ToString() ?? "<null>"))
            {
                try
                {
                    bool returnValue = this.ComServerInstance.VerifyN_KZL_KST(objN_KZL_KST, ref bVorhanden, ref objBasicTools);
                    // The stored value is the server's boolean return, not bVorhanden.
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_KZL_KST, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Last check in the sequence, using DispId 1610809413. A new method added here would need
        /// the next unused DispId.
        /// </summary>
        [DispId(1610809413)]
        public bool VerifyN_PE_ART([In, MarshalAs(UnmanagedType.Interface)] CN_PE_ART objN_PE_ART, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using (var scopedRecorderScope =
                DmsRecorder.RecordScope(Reasons.CrossProcessCall, OpCodes.LegacySql2Module.VerifyN_PE_ART, objN_PE_ART?.ToString() ?? "<null>"))
            {
                try
                {
                    bool returnValue = this.ComServerInstance.VerifyN_PE_ART(objN_PE_ART, ref bVorhanden, ref objBasicTools);
                    scopedRecorderScope.SetScopeReturnValue(returnValue);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    // As in the other methods, the error is recorded and then rethrown, and the
                    // scope is disposed afterwards.
                    DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_PE_ART, ex);
                    throw;
                }
            }
        }
    }
}
