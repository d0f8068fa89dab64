/*
 * Each public method passes one insert request from a COM client to the method of the same name on
 * the inherited ComServerInstance, together with the shared CGlobalVars, which goes by reference.
 * Each call opens a recording scope labelled with its operation code and the item's text form.
 * When the server call returns, the boolean result is stored in that scope. When it throws, the
 * exception is recorded under the same code and then rethrown. All seven methods repeat this
 * pattern, so a change to recording or error handling has to be made in every one of them.
 */
#pragma warning disable CS1591
#pragma warning disable CS1573

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorriRio
{
    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        /// <summary>
        /// Late-bound COM callers invoke methods by these dispatch ids, which run one after another
        /// from here to the last method, so each id must stay unique and unchanged.
        /// </summary>
        [DispId(1610809386)]
        public bool InsertN_MANDANT_KATEGORIE(
            [In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // A null item is logged as "<null>" so ToString is never called on it. This line runs
            // before the try, so an exception from ToString skips RecordError. The using
            // declaration disposes the scope whether the method returns or throws.
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_MANDANT_KATEGORIE, objN_MANDANT_KATEGORIE != null ? objN_MANDANT_KATEGORIE.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_MANDANT_KATEGORIE(objN_MANDANT_KATEGORIE, ref objBasicTools);
                // This line is reached only after the server returns, so a failed call leaves the
                // scope without a return value.
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                // The error is recorded under the same operation code as the scope, which lets the
                // two entries be matched.
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_MANDANT_KATEGORIE, ex);
                // A bare throw rethrows the original exception with its stack trace unchanged.
                throw;
            }
        }

        [DispId(1610809387)]
        public bool InsertN_AUFTRAG(
            [In, MarshalAs(UnmanagedType.Interface)] CN_AUFTRAG objN_AUFTRAG,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The operation code must name this method, or both the scope and the error entry will
            // be filed under the wrong operation.
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_AUFTRAG, objN_AUFTRAG != null ? objN_AUFTRAG.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_AUFTRAG(objN_AUFTRAG, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_AUFTRAG, ex);
                throw;
            }
        }

        /// <summary>
        /// Inserting a new method into this sequence would shift the dispatch ids that callers
        /// already depend on.
        /// </summary>
        [DispId(1610809388)]
        public bool InsertN_KZL_UNTERNEHMEN(
            [In, MarshalAs(UnmanagedType.Interface)] CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_KZL_UNTERNEHMEN, objN_KZL_UNTERNEHMEN != null ? objN_KZL_UNTERNEHMEN.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_KZL_UNTERNEHMEN(objN_KZL_UNTERNEHMEN, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_KZL_UNTERNEHMEN, ex);
                throw;
            }
        }

        [DispId(1610809389)]
        public bool InsertN_KZL_SACHGEBIET(
            [In, MarshalAs(UnmanagedType.Interface)] CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The ToString text of the item is the only record of what was sent, so a change to
            // that method changes what gets logged.
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_KZL_SACHGEBIET, objN_KZL_SACHGEBIET != null ? objN_KZL_SACHGEBIET.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_KZL_SACHGEBIET(objN_KZL_SACHGEBIET, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_KZL_SACHGEBIET, ex);
                throw;
            }
        }

        [DispId(1610809390)]
        public bool InsertN_KZL_NL(
            [In, MarshalAs(UnmanagedType.Interface)] CN_KZL_NL objN_KZL_NL,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_KZL_NL, objN_KZL_NL != null ? objN_KZL_NL.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_KZL_NL(objN_KZL_NL, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_KZL_NL, ex);
                throw;
            }
        }

        [DispId(1610809391)]
        public bool InsertN_PE_ART(
            [In, MarshalAs(UnmanagedType.Interface)] CN_PE_ART objN_PE_ART,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_PE_ART, objN_PE_ART != null ? objN_PE_ART.ToString() : "<null>");
            try
            {
                // The return value is the server's boolean, passed through without any check.
                bool ret = ComServerInstance.InsertN_PE_ART(objN_PE_ART, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_PE_ART, ex);
                throw;
            }
        }

        [DispId(1610809392)]
        public bool InsertN_KZL_KST(
            [In, MarshalAs(UnmanagedType.Interface)] CN_KZL_KST objN_KZL_KST,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.TargetApp, OpCodes.LegacySql2Module.InsertN_KZL_KST, objN_KZL_KST != null ? objN_KZL_KST.ToString() : "<null>");
            try
            {
                bool ret = ComServerInstance.InsertN_KZL_KST(objN_KZL_KST, ref objBasicTools);
                scope.SetScopeReturnValue(ret);
                return ret;
            }
            catch (Exception ex)
            {
                // Every failure path ends in a rethrow, so callers see the same exception they
                // would get from the server directly.
                DmsRecorder.RecordError(OpCodes.LegacySql2Module.InsertN_KZL_KST, ex);
                throw;
            }
        }
    }
}
