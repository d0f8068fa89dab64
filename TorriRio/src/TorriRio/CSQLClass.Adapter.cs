/*
 * Forwards client-record, client-group, client-category and system-information update and verify
 * calls from dispatch clients to ComServerInstance, one method per operation, each following the
 * same pattern. Each call opens a recorder scope labelled with the operation code and the
 * argument's ToString text, or "<null>" when the argument is null. On success the server's boolean
 * result is stored on the scope and returned. On an exception the error is recorded under the same
 * operation code and rethrown, and the using block disposes the scope on both paths.
 */
namespace TorriRio
    {
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    public partial class CSQLClass
        {
        /// <summary>
        /// Late-bound callers bind by these dispatch ids, so each id must stay fixed on its method,
        /// and the ids run consecutively across this group of methods.
        /// </summary>
        [DispId(1610809401)]
        public bool UpdateN_MANDANT_GRUPPE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            // Left unassigned on purpose: the catch always rethrows, so the compiler only allows
            // the final return because every normal path assigns this in the try.
            bool result;
            // The label is computed before the forwarded call, so it shows the argument as passed
            // in; the null-conditional keeps a null argument from throwing here instead of
            // reaching the server.
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.UpdateN_MANDANT_GRUPPE, objN_MANDANT_GRUPPE?.ToString() ?? "<null>"))
                {
                try
                {
                    // objBasicTools goes through by ref, so if the server replaces the reference,
                    // the adapter's caller receives the replacement.
                    result = ComServerInstance.UpdateN_MANDANT_GRUPPE(objN_MANDANT_GRUPPE, ref objBasicTools);
                    // This runs only if the server call returned, so a scope closed by an
                    // exception never gets a return value.
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    // Records the error under the same operation code as the scope, so the failure
                    // can be matched to the scope opened for this call.
                    DmsRecorder.RecordError(LegacySql2Module.UpdateN_MANDANT_GRUPPE, _ex);
                    // A bare throw keeps the original stack trace, so callers see the server's own
                    // exception, not one raised by the adapter.
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// Same forwarding pattern as the group update above, applied to the category object; the
        /// operation code and dispatch id differ.
        /// </summary>
        [DispId(1610809402)]
        public bool UpdateN_MANDANT_KATEGORIE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.UpdateN_MANDANT_KATEGORIE, objN_MANDANT_KATEGORIE?.ToString() ?? "<null>"))
                {
                try
                {
                    result = ComServerInstance.UpdateN_MANDANT_KATEGORIE(objN_MANDANT_KATEGORIE, ref objBasicTools);
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.UpdateN_MANDANT_KATEGORIE, _ex);
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// Same pattern for a single client record; a null record is still forwarded, and only the
        /// label changes to "&lt;null&gt;".
        /// </summary>
        [DispId(1610809403)]
        public bool UpdateN_MANDANT([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT objN_MANDANT, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.UpdateN_MANDANT, objN_MANDANT?.ToString() ?? "<null>"))
                {
                try
                {
                    result = ComServerInstance.UpdateN_MANDANT(objN_MANDANT, ref objBasicTools);
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.UpdateN_MANDANT, _ex);
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// The only method with no record argument, so the label comes from objBasicTools as it was
        /// before the server could replace it.
        /// </summary>
        [DispId(1610809404)]
        public bool UpdateSYS_TORDERELInfos([In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            // If the server replaces objBasicTools, the recorded label still describes the object
            // that came in.
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.UpdateSYS_TORDERELInfos, objBasicTools?.ToString() ?? "<null>"))
                {
                try
                {
                    result = ComServerInstance.UpdateSYS_TORDERELInfos(ref objBasicTools);
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.UpdateSYS_TORDERELInfos, _ex);
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// Returns two results: the method's boolean and the bVorhanden flag written back through
        /// the ref parameter.
        /// </summary>
        [DispId(1610809405)]
        public bool VerifyN_MANDANT([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT objN_MANDANT, [In, Out] ref bool bVorhanden, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.VerifyN_MANDANT, objN_MANDANT?.ToString() ?? "<null>"))
                {
                try
                {
                    // bVorhanden is passed through untouched in both directions, so its value on
                    // entry is what the server sees.
                    result = ComServerInstance.VerifyN_MANDANT(objN_MANDANT, ref bVorhanden, ref objBasicTools);
                    // Only the method's boolean result is stored on the scope, so the bVorhanden
                    // value written back never appears in the recording.
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.VerifyN_MANDANT, _ex);
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// Group variant of the verify call; it passes bVorhanden and objBasicTools through by ref
        /// exactly as the client-record version does.
        /// </summary>
        [DispId(1610809406)]
        public bool VerifyN_MANDANT_GRUPPE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, [In, Out] ref bool bVorhanden, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.VerifyN_MANDANT_GRUPPE, objN_MANDANT_GRUPPE?.ToString() ?? "<null>"))
                {
                try
                {
                    result = ComServerInstance.VerifyN_MANDANT_GRUPPE(objN_MANDANT_GRUPPE, ref bVorhanden, ref objBasicTools);
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.VerifyN_MANDANT_GRUPPE, _ex);
                    throw;
                    }
                }
            return result;
            }

        /// <summary>
        /// Category variant of the verify call, with the same ref pass-through, recording and
        /// rethrow behaviour as the other two verify methods.
        /// </summary>
        [DispId(1610809407)]
        public bool VerifyN_MANDANT_KATEGORIE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, [In, Out] ref bool bVorhanden, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objBasicTools)
            {
            bool result;
            using (var _recorderScope = DmsRecorder.RecordScope(Reasons.Adapter, LegacySql2Module.VerifyN_MANDANT_KATEGORIE, objN_MANDANT_KATEGORIE?.ToString() ?? "<null>"))
                {
                try
                {
                    result = ComServerInstance.VerifyN_MANDANT_KATEGORIE(objN_MANDANT_KATEGORIE, ref bVorhanden, ref objBasicTools);
                    _recorderScope.SetScopeReturnValue(result);
                    }
                    catch (Exception _ex)
                    {
                    DmsRecorder.RecordError(LegacySql2Module.VerifyN_MANDANT_KATEGORIE, _ex);
                    throw;
                    }
                }
            return result;
            }
        }
    }
