/*
 * Each public method forwards one call from a COM caller to the legacy server held in
 * ComServerInstance and hands back that server's boolean result. Every method follows the same
 * sequence. It opens a recorder scope tagged with the method's own op code and a text form of its
 * first argument, then calls the server and casts the reply to bool. On success it stores that
 * bool on the scope. On any exception it records the error and rethrows it. The scope is disposed
 * on both paths, and nothing in these methods keeps state between calls.
 */
namespace TorriRio
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using System;
    using System.Runtime.InteropServices;

    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        /// <summary>
        /// <para>Löscht die angegebene Tabelle</para>
        /// </summary>
        /// <param name="m_strDMS_TABLENAME">
        /// <para>Tabellenname</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para> <c>true</c> bei Erfolg, sonst <c>false</c></para>
        /// </returns>
        [DispId(1610809362)]
        public bool DeleteTable([In, Out(), MarshalAs(UnmanagedType.Struct)] ref object m_strDMS_TABLENAME, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The scope is opened before the server call, so the traced table name is the value on
            // entry, not any value the server writes back. The "as string" cast gives null for a
            // non-string object instead of throwing, so a table name sent as another COM type is
            // traced as null but is still forwarded.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.DeleteTable, m_strDMS_TABLENAME as string))
            {
                // The try covers both the server call and the bool cast. A reply that cannot be
                // cast to bool is therefore recorded and rethrown like a server failure.
                try
                {
                    // Both arguments are passed by ref, so any value the server assigns to the
                    // table name or the global-vars reference flows back through this method's own
                    // ref parameters to the COM caller.
                    bool result = (bool) ComServerInstance.DeleteTable(ref m_strDMS_TABLENAME, ref objBasicTools);
                    // The return value is attached only on this success path. A scope that ends by
                    // exception carries no return value.
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    // The error is recorded under the same op code as the scope before it is
                    // rethrown. The bare "throw" keeps the original stack trace, and the enclosing
                    // using still disposes the scope after this block exits.
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.DeleteTable, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_MANDANT-Tabelle</para>
        /// </summary>
        /// <param name="objN_MANDANT">
        /// <para>N_MANDANT-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809363)]
        public bool FillN_MANDANT([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT objN_MANDANT, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The null check keeps the trace argument from throwing: calling ToString on a null
            // object here would raise an exception before the try, so it would never reach the
            // error recorder. A null object is still forwarded unchanged to the server.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_MANDANT, (objN_MANDANT != null) ? objN_MANDANT.ToString() : "<null>"))
            {
                try
                {
                    // The table object is passed by value, so the server cannot replace the
                    // caller's reference. Only objBasicTools is passed by ref and can come back
                    // changed.
                    bool result = (bool) ComServerInstance.FillN_MANDANT(objN_MANDANT, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    // The failure is recorded against the FillN_MANDANT op code, matching the
                    // scope opened above, so both trace entries share one code.
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_MANDANT, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_MANDANT_GRUPPE-Tabelle</para>
        /// </summary>
        /// <param name="objN_MANDANT_GRUPPE">
        /// <para>N_MANDANT_GRUPPE-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809364)]
        public bool FillN_MANDANT_GRUPPE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // As in FillN_MANDANT, null becomes the literal "<null>" in the trace while the null
            // object itself is still forwarded.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_MANDANT_GRUPPE, (objN_MANDANT_GRUPPE != null) ? objN_MANDANT_GRUPPE.ToString() : "<null>"))
            {
                try
                {
                    // The reply is cast to bool inside the try, so an unexpected reply type ends
                    // in the catch below.
                    bool result = (bool) ComServerInstance.FillN_MANDANT_GRUPPE(objN_MANDANT_GRUPPE, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    // The error is recorded first and the exception then propagates unchanged to
                    // the COM caller.
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_MANDANT_GRUPPE, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_MANDANT_KATEGORIE-Tabelle</para>
        /// </summary>
        /// <param name="objN_MANDANT_KATEGORIE">
        /// <para>N_MANDANT_KATEGORIE-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809365)]
        public bool FillN_MANDANT_KATEGORIE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The trace text is whatever the object's ToString returns, and it is evaluated once,
            // before the server call.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_MANDANT_KATEGORIE, (objN_MANDANT_KATEGORIE != null) ? objN_MANDANT_KATEGORIE.ToString() : "<null>"))
            {
                try
                {
                    // objBasicTools is passed by ref so that server changes to it reach the
                    // caller.
                    bool result = (bool) ComServerInstance.FillN_MANDANT_KATEGORIE(objN_MANDANT_KATEGORIE, ref objBasicTools);
                    // This stores the same value that is returned, so the trace and the caller
                    // always see the same result.
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_MANDANT_KATEGORIE, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_AUFTRAG-Tabelle</para>
        /// </summary>
        /// <param name="objN_AUFTRAG">
        /// <para>N_AUFTRAG-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809366)]
        public bool FillN_AUFTRAG([In, MarshalAs(UnmanagedType.Interface)] CN_AUFTRAG objN_AUFTRAG, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The trace argument follows the same null-to-"<null>" rule as the other fill methods,
            // and it is computed before the server is contacted.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_AUFTRAG, (objN_AUFTRAG != null) ? objN_AUFTRAG.ToString() : "<null>"))
            {
                try
                {
                    // A false reply is returned as a normal result and is not treated as an error;
                    // only exceptions reach the catch.
                    bool result = (bool) ComServerInstance.FillN_AUFTRAG(objN_AUFTRAG, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_AUFTRAG, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_KZL_UNTERNEHMEN</para>
        /// </summary>
        /// <param name="objN_KZL_UNTERNEHMEN">
        /// <para>N_KZL_UNTERNEHMEN-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809367)]
        public bool FillN_KZL_UNTERNEHMEN([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // The scope uses the FillN_KZL_UNTERNEHMEN op code, and the catch below must use the
            // same code so the error is matched to this call.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_KZL_UNTERNEHMEN, (objN_KZL_UNTERNEHMEN != null) ? objN_KZL_UNTERNEHMEN.ToString() : "<null>"))
            {
                try
                {
                    // The object goes to the server as received, with no check beyond the null
                    // guard used for tracing.
                    bool result = (bool) ComServerInstance.FillN_KZL_UNTERNEHMEN(objN_KZL_UNTERNEHMEN, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_KZL_UNTERNEHMEN, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>FüllinformationenindieN_KZL_NL</para>
        /// </summary>
        /// <param name="objN_KZL_NL">
        /// <para>N_KZL_NL-Klasse</para>
        /// </param>
        /// <param name="objBasicTools">
        /// <para>Hilfsfunktionen</para>
        /// </param>
        /// <returns>
        /// <para>True bei Erfolg, sonst false</para>
        /// </returns>
        [DispId(1610809368)]
        public bool FillN_KZL_NL([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_NL objN_KZL_NL, [In, Out(), MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
            // Tracing again falls back to "<null>" for a missing object, so ToString is never
            // called on null.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Never, OpCodes.LegacySqlModule.FillN_KZL_NL, (objN_KZL_NL != null) ? objN_KZL_NL.ToString() : "<null>"))
            {
                try
                {
                    // The server's reply is cast to bool, and any reply that is not a bool throws
                    // here and is caught below.
                    bool result = (bool) ComServerInstance.FillN_KZL_NL(objN_KZL_NL, ref objBasicTools);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    // After the error is recorded, the bare rethrow lets the COM interop layer
                    // report the original exception to the caller.
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.FillN_KZL_NL, exception);
                    throw;
                }
            }
        }
    }
}
