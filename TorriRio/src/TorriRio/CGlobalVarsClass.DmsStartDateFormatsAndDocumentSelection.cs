/*
 * Exposes legacy document-management functions to COM callers through fixed dispatch IDs. Each
 * method opens a recorder scope that traces its arguments, forwards the call to ComServerInstance
 * or a local helper, stores the result on the scope and records any failure. The server-backed
 * methods rethrow after recording. The timestamp-format, document-selection and document-count
 * methods instead swallow non-system exceptions and return null, an empty string or zero.
 * F_selectdoc calls the public F_Anzahldoc to check its index, so one selection produces two
 * recorded scopes.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        /// <summary>
        /// Late-bound COM clients call methods by these DispId values, so changing or reusing a
        /// number breaks existing callers even if the method name stays the same.
        /// </summary>
        [DispId(1610809369)]
        public bool StartDMS([MarshalAs(UnmanagedType.BStr), In, Out] ref string Par_strUser, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Par_strUserPW, [In, Out] ref short Par_iKontext)
        {
            // The short form always asks for a required user and leaves all tracing and error
            // handling to StartDMS1, so only one scope is recorded per start.
            bool Par_bUserRequired = true;
            return StartDMS1(ref Par_strUser, ref Par_strUserPW, ref Par_iKontext, ref Par_bUserRequired);
        }

        [DispId(1610809370)]
        public bool StartDMS1([MarshalAs(UnmanagedType.BStr), In, Out] ref string Par_strUser, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Par_strUserPW, [In, Out] ref short Par_iKontext, [In, Out] ref bool Par_bUserRequired)
        {
            // The password is traced only as "***" or "<null>", never as its value, while the user
            // name, context and flag are traced in clear.
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.StartDMS1, "{0} | {1} | {2} | {3}", Par_strUser, Par_strUserPW != null ? "***" : "<null>", Par_iKontext, Par_bUserRequired))
            {
                try
                {
                    // The arguments are passed by ref, so any values the server writes back to the
                    // user, password, context or flag reach the COM caller.
                    bool result = ComServerInstance.StartDMS1(ref Par_strUser, ref Par_strUserPW, ref Par_iKontext, ref Par_bUserRequired);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.StartDMS1, e);
                    // The error is recorded before the rethrow, and the bare throw keeps the
                    // original stack; the using block then disposes the scope.
                    throw;
                }
            }
        }

        [DispId(1610809371)]
        public bool SaperionUserIsAdmin([MarshalAs(UnmanagedType.IDispatch), In] object objSaperionApp)
        {
            // Only whether the application object is present is traced, not its contents.
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.SaperionUserIsAdmin, objSaperionApp != null ? "OK" : "<null>"))
            {
                try
                {
                    bool result = ComServerInstance.SaperionUserIsAdmin(objSaperionApp);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.SaperionUserIsAdmin, e);
                    throw;
                }
            }
        }

        [DispId(1610809372)]
        public bool GiveDateFormatWithPoints([MarshalAs(UnmanagedType.BStr), In] string strDatumWithoutPoints, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strDatumWithPoints)
        {
            // The trace shows the incoming value of the ref output as well as the input, before
            // the server overwrites it.
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.GiveDateFormatWithPoints, "{0} | {1}", strDatumWithoutPoints, strDatumWithPoints))
            {
                try
                {
                    bool result = ComServerInstance.GiveDateFormatWithPoints(strDatumWithoutPoints, ref strDatumWithPoints);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.GiveDateFormatWithPoints, e);
                    throw;
                }
            }
        }

        [DispId(1610809373)]
        public bool GiveDateFormatWithoutPoints([MarshalAs(UnmanagedType.BStr), In] string strDatumWithPoints, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strDatumWithoutPoints)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.GiveDateFormatWithoutPoints, "{0} | {1}", strDatumWithPoints, strDatumWithoutPoints))
            {
                try
                {
                    bool result = ComServerInstance.GiveDateFormatWithoutPoints(strDatumWithPoints, ref strDatumWithoutPoints);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.GiveDateFormatWithoutPoints, e);
                    throw;
                }
            }
        }

        [DispId(1610809374)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GiveDateFormatForASE([MarshalAs(UnmanagedType.BStr), In] string strDatum)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.GiveDateFormatForASE, strDatum))
            {
                try
                {
                    // The server's string is returned unchanged, including null if the server
                    // returns null.
                    string result = ComServerInstance.GiveDateFormatForASE(strDatum);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.GiveDateFormatForASE, e);
                    throw;
                }
            }
        }

        [DispId(1610809375)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GiveDateFormatForSYSTIMESTAMP()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.GiveDateFormatForSYSTIMESTAMP, (string)null))
            {
                try
                {
                    // The format comes from the local DateTimeHelperService, not from the server.
                    var result = DateTimeHelperService.GiveDateFormatForSysTimeStamp();
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e) when(!e.IsSystemException())
                {
                    // Non-system exceptions are logged and turned into a null return. Exceptions
                    // for which IsSystemException is true do not match the filter and still
                    // propagate.
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.GiveDateFormatForSYSTIMESTAMP, e);
                    return null;
                }
            }
        }

        [DispId(1610809376)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string F_selectdoc([MarshalAs(UnmanagedType.BStr), In, Out] ref string strDocs, [In, Out] ref short iIndex)
        {
            // The output starts empty, so a null or empty list, an index past the end, or a
            // swallowed error all return "".
            var output = string.Empty;
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.F_selectdoc, "{0} | {1}", strDocs, iIndex))
            {
                try
                {
                    if (!string.IsNullOrEmpty(strDocs))
                    {
                        // If the index is greater than the entry count, a modal message box is
                        // shown and the caller is blocked until it is dismissed. The method then
                        // returns an empty string. The count call records its own nested scope.
                        if (iIndex > F_Anzahldoc(ref strDocs))
                        {
                            System.Windows.Forms.MessageBox.Show("Der String enthält weniger Datensätze! Keine Suche möglich!", "PELDEREL classic", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            var docs = GetPartsFromSeparatedString(strDocs, ';');
                            // The index is one-based. If the helper splits "A;B;C" into three
                            // parts, index 2 returns docs[1], which is "B". For index 0 or a
                            // negative index, iIndex - 1 is below zero, so the length check passes
                            // for any non-null array.
                            if (docs != null && docs.Length > (iIndex - 1))
                            {
                                if (iIndex - 1 >= 0)
                                {
                                    output = docs[iIndex - 1];
                                }
                                else
                                {
                                    // Index 0 and negative indexes fall back to the first entry,
                                    // so with "A;B;C" they return "A" rather than failing.
                                    output = docs[0];
                                }
                            }
                        }
                    }
                }
                catch (Exception e) when(!e.IsSystemException())
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.F_selectdoc, e);
                    output = string.Empty;
                }
                // The scope's return value is set after the try block, so both a normal result and
                // the empty fallback are traced.
                scope.SetScopeReturnValue(output);
            }

            return output;
        }

        [DispId(1610809377)]
        public short F_Anzahldoc([MarshalAs(UnmanagedType.BStr), In, Out] ref string strDocs)
        {
            short output = 0;
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.F_Anzahldoc, strDocs))
            {
                try
                {
                    if (!string.IsNullOrEmpty(strDocs))
                    {
                        var docs = GetPartsFromSeparatedString(strDocs, ';');
                        if (docs != null)
                        {
                            // The count is the length of the array returned by
                            // GetPartsFromSeparatedString for ';', so this method and F_selectdoc
                            // always agree on how many entries a list has.
                            output = (short)docs.Length;
                        }
                    }
                }
                catch (Exception e) when(!e.IsSystemException())
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.F_Anzahldoc, e);
                    // A swallowed non-system error reports zero entries, which is the same result
                    // as a null or empty list.
                    output = 0;
                }
                scope.SetScopeReturnValue(output);
            }

            return output;
        }

        [DispId(1610809378)]
        public bool ReadDocumentInfos([MarshalAs(UnmanagedType.IDispatch), In, Out] ref object objDocument)
        {
            // A non-null document is traced through its ToString result, and a null one as
            // "<null>".
            using (var scope = DmsRecorder.RecordScope(Reasons.PublicApi, OpCodes.LegacyGlobalVarsModule.ReadDocumentInfos, objDocument != null ? objDocument.ToString() : "<null>"))
            {
                try
                {
                    // The server receives the document object itself, so this method never
                    // replaces the caller's reference even though the parameter is ref. Any
                    // details the server reads are applied to that same object.
                    bool result = ComServerInstance.ReadDocumentInfos(objDocument);
                    scope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.ReadDocumentInfos, e);
                    throw;
                }
            }
        }
    }
}
