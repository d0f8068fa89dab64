/*
 * Each public method forwards one database call to ComServerInstance with the caller's arguments,
 * passing by reference wherever the signature does, so any value the server writes back reaches
 * the caller. Around each call a recorder scope is opened with an operation code and one traced
 * argument. A successful result is stored on the scope before returning, while an exception is
 * recorded under the same operation code and rethrown. The methods keep no fields of their own and
 * need no call order among themselves.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using TorriRio;

[assembly: SuppressMessage(
    "StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
    Justification = "Imported code from legacy module.")]

namespace TorriRio
{
    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        /// <summary>
        /// The DispId fixes the dispatch identifier that late-bound COM callers resolve; both
        /// strings are in/out BSTRs, so whatever the server leaves in either one is handed back to
        /// the caller.
        /// </summary>
        [DispId(1610809381)]
        public bool GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strPA_DOKUART_BEZ,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strPA_DOKUART_NR,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CGlobalVars objBasicTools)
        {
            // Only the incoming name is traced; the using block disposes the scope on both the
            // return path and the rethrow path.
            using (var scope = DmsRecorder.RecordScope(Reasons.VBMethodCalled,
                Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ, strPA_DOKUART_BEZ))
            {
                try
                {
                    bool result = ComServerInstance.GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ(ref strPA_DOKUART_BEZ, ref strPA_DOKUART_NR, ref objBasicTools);
                    // Set only when the server returned normally, so a scope ending by exception
                    // carries no return value.
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    // The error is recorded first, and the bare throw then rethrows the same
                    // exception with its stack trace intact, so callers still see the server's
                    // failure.
                    DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ, ex); throw;
                }
            }
        }

        /// <summary>
        /// The number goes in by value; the remaining strings are in/out, so their incoming
        /// contents reach the server and its results come back in the same variables.
        /// </summary>
        [DispId(1610809382)]
        public bool GetGetMdtInfosFromNr([In] [MarshalAs(UnmanagedType.BStr)] string strMANDANT_NR,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_BEZ,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ACL,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_GRUPPE,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_KATEGORIE,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_PLZ,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ORT,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_STR,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_VERANTW,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_V_ABSCHLUSS,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_V_FIBU,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_V_LOHN,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_V_STEUERN,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_STATUS,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_STEUER,
            [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strSYSTIMESTAMP,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CGlobalVars objBasicTools)
        {
            // The trace carries only the number, not the sixteen detail strings or the timestamp.
            using (var scope = DmsRecorder.RecordScope(Reasons.VBMethodCalled, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetGetMdtInfosFromNr, strMANDANT_NR))
            {
                try
                {
                    // Arguments match the server's signature by position, so swapping two of these
                    // same-typed strings would still compile but would put values into the wrong
                    // fields.
                    bool result = ComServerInstance.GetGetMdtInfosFromNr(strMANDANT_NR, ref strMANDANT_ID, ref strMANDANT_BEZ, ref strMANDANT_ACL, ref strMANDANT_GRUPPE, ref strMANDANT_KATEGORIE, ref strMANDANT_PLZ, ref strMANDANT_ORT, ref strMANDANT_STR, ref strMANDANT_VERANTW, ref strMANDANT_V_ABSCHLUSS, ref strMANDANT_V_FIBU, ref strMANDANT_V_LOHN, ref strMANDANT_V_STEUERN, ref strMANDANT_STATUS, ref strMANDANT_STEUER, ref strSYSTIMESTAMP, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    // Logged under the same operation code as the scope, so the error and the call
                    // trace share one code.
                    DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetGetMdtInfosFromNr, ex); throw;
                }
            }
        }

        /// <summary>
        /// objBereich is passed by reference as an interface, so the server may fill the object
        /// passed in or hand back a different one, and the caller sees whichever it leaves.
        /// </summary>
        [DispId(1610809383)]
        public bool GetSYS_BEREICH_INFOS_FROM_BEREICH_ID([In] [MarshalAs(UnmanagedType.BStr)] string strBEREICH_ID,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CBereich objBereich,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CGlobalVars objBasicTools)
        {
            // The area id is the only traced argument; the object references are not part of the
            // trace.
            using (var scope = DmsRecorder.RecordScope(Reasons.VBMethodCalled, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetSYS_BEREICH_INFOS_FROM_BEREICH_ID, strBEREICH_ID))
            {
                try
                {
                    bool result = ComServerInstance.GetSYS_BEREICH_INFOS_FROM_BEREICH_ID(strBEREICH_ID, ref objBereich, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetSYS_BEREICH_INFOS_FROM_BEREICH_ID, ex); throw;
                }
            }
        }


        /// <summary>
        /// The record is an in-only argument, so the caller's reference is never replaced, unlike
        /// objBasicTools, which comes back by reference.
        /// </summary>
        [DispId(1610809384)]
        public bool InsertN_MANDANT([In] [MarshalAs(UnmanagedType.Interface)]
            CN_MANDANT objN_MANDANT,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CGlobalVars objBasicTools)
        {
            // The trace text is the record's ToString, or "<null>" when none was given; a null is
            // still forwarded to the server unchanged.
            using (var scope = DmsRecorder.RecordScope(Reasons.VBMethodCalled, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_MANDANT, objN_MANDANT != null ? objN_MANDANT.ToString() : "<null>"))
            {
                try
                {
                    // The insert's outcome is the server's boolean, returned as is once the scope
                    // has stored it.
                    bool result = ComServerInstance.InsertN_MANDANT(objN_MANDANT, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_MANDANT, ex); throw;
                }
            }
        }

        [DispId(1610809385)]
        public bool InsertN_MANDANT_GRUPPE([In] [MarshalAs(UnmanagedType.Interface)]
            CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)]
            ref CGlobalVars objBasicTools)
        {
            // Traced like the client insert: ToString text, or "<null>" for a missing group.
            using (var scope = DmsRecorder.RecordScope(Reasons.VBMethodCalled, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_MANDANT_GRUPPE, objN_MANDANT_GRUPPE != null ? objN_MANDANT_GRUPPE.ToString() : "<null>"))
            {
                try
                {
                    // objBasicTools stays passed by reference here too, so the server may replace
                    // it.
                    bool result = ComServerInstance.InsertN_MANDANT_GRUPPE(objN_MANDANT_GRUPPE, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    // Recorded under the group insert's own code before the exception is rethrown.
                    DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_MANDANT_GRUPPE, ex); throw;
                }
            }
        }
    }
}
