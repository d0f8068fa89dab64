/*
 * Exposes legacy COM-callable methods. Each one wraps a single operation in a recorder scope that
 * logs the call, any argument text it is given and the return value. Most methods pass their ref
 * arguments on to ComServerInstance, record any exception and rethrow it. StartDMSSync and
 * GetExecFromFileExtension do their work here instead, and turn non-system exceptions into false
 * or an empty string. New row identifiers come from the IIdServicesProvider service. StartDMSSync
 * sets objDMS only after a successful login, so anything that reads objDMS depends on that call
 * having succeeded first.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions;
using System;
using System.Runtime.InteropServices;
using RecOps = Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule;
using RecOps2 = Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module;

namespace TorriRio
{
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        /// <summary>
        /// The DispId is the dispatch identifier that COM clients see for this method, so changing
        /// it changes how existing callers reach it.
        /// </summary>
        [DispId(1610809442)]
        public bool StartDMS2(ref string Par_strUser, ref string Par_strUserPW, ref short Par_iKontext, ref bool Par_bUserRequired, ref string Par_strMandantContext)
        {
            // No argument text is given to the scope here, so the user name, password and contexts
            // are not part of the recorded call.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.StartDMS2, (string)null))
            {
                try
                {
                    bool ret = ComServerInstance.StartDMS2(ref Par_strUser, ref Par_strUserPW, ref Par_iKontext, ref Par_bUserRequired, ref Par_strMandantContext);

                    // The return value is recorded only on the normal path; when an exception is
                    // thrown, the catch records the error instead.
                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.StartDMS2, ex);
                    // A bare throw rethrows the original exception with its stack trace, so the
                    // COM caller still sees the failure after it has been recorded.
                    throw;
                }
            }
        }

        [DispId(1610809443)]
        public bool StartDMSforInstall(ref string Par_strUser, ref string Par_strUserPW, ref short Par_iKontext, ref bool Par_bUserRequired)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.StartDMSforInstall, (string)null))
            {
                try
                {
                    bool ret = ComServerInstance.StartDMSforInstall(ref Par_strUser, ref Par_strUserPW, ref Par_iKontext, ref Par_bUserRequired);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.StartDMSforInstall, ex);
                    throw;
                }
            }
        }

        [DispId(1610809446)]
        public bool StartDMSSync(ref short Par_iKontext, ref string Par_strMandantContext)
        {
            // Both contexts are formatted into the recording; for example, context 3 with client
            // context "1000" is recorded as "3 | 1000".
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.StartDMSSync, "{0} | {1}", Par_iKontext, Par_strMandantContext))
            {
                try
                {
                    // The guard runs before the login, and any exception it throws is handled by
                    // the catch below like any other.
                    GuardSaperionApplication();

                    var ret = BackendSessionManager.LoginCurrentUserWithContext(Par_iKontext, Par_strMandantContext);

                    // A failed login leaves objDMS unchanged, so it keeps whatever it held before
                    // this call.
                    if (ret)
                        objDMS = SaperionApplication.AsNativeObjectSupplier().NativeObject;

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    // System exceptions go on to the caller, while all other exceptions are
                    // swallowed and reported as false.
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    // Each exception in the inner chain is recorded, outermost first; a wrapper
                    // holding one inner exception therefore produces two error records.
                    for (var innerException = ex; innerException != null; innerException = innerException.InnerException)
                        DmsRecorder.RecordError(RecOps2.StartDMSSync, innerException);

                    // The caller gets the same false for a rejected login as for an error, and
                    // only the recording tells the two apart.
                    return false;
                }
            }
        }

        [DispId(1610809451)]
        public string GetExecFromFileExtension(ref string strFileName)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.GetExecFromFileExtension, strFileName))
            {
                try
                {
                    // Only the file name reaches the lookup, and the executable it returns is
                    // passed back unchanged.
                    var ret = DmsSystemInfo.GetExecutableFromFile(strFileName);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    DmsRecorder.RecordError(RecOps2.GetExecFromFileExtension, ex);
                    // Callers get an empty string when a non-system exception occurs, so they must
                    // treat empty as "not found or failed".
                    return string.Empty;
                }
            }
        }

        [DispId(1610809455)]
        public bool GetSYSROWID(ref string strSysrowId)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.GetSYSROWID, (string)null))
            {
                try
                {
                    var idServices = DmsServiceProvider.GetService<IIdServicesProvider>();

                    // The ref parameter is set before the check, so the caller receives the
                    // generated id even when the method returns false.
                    strSysrowId = idServices.GetNewSysRowId();

                    // is the length correct
                    var ret = !string.IsNullOrEmpty(strSysrowId) && strSysrowId.Length == 44;
                    // The id is logged whether it is valid or not, and the result is true only for
                    // a non-empty id of exactly 44 characters.
                    scope.RecordInformation(strSysrowId);
                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.GetSYSROWID, ex);
                    throw;
                }
            }
        }

        [DispId(1610809456)]
        public string ClearFromChars(ref string aStr, ref string CharsToClear)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.ClearFromChars, "{0} | {1}", aStr, CharsToClear))
            {
                try
                {
                    string ret = ComServerInstance.ClearFromChars(ref aStr, ref CharsToClear);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.ClearFromChars, ex);
                    throw;
                }
            }
        }

        [DispId(1610809460)]
        public string GetNewSYSROWID(ref string strSysrowId)
        {
            // The scope records the value the caller passed in, which is then overwritten by the
            // new id.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.GetNewSYSROWID, strSysrowId))
            {
                try
                {
                    var idServices = DmsServiceProvider.GetService<IIdServicesProvider>();

                    // Unlike GetSYSROWID, the new id is returned without any length check, and an
                    // exception is rethrown rather than turned into a result.
                    var ret = idServices.GetNewSysRowId();

                    strSysrowId = ret;

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.GetNewSYSROWID, ex);
                    throw;
                }
            }
        }

        [DispId(1610809464)]
        public bool Show_DidYouAlreadyKnow()
        {
            // The scope is still opened, so calls to this method appear in the recording even
            // though it does nothing else.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.Show_DidYouAlreadyKnow, (string)null))
            {
                // -> alte Dummy Funktion, die immer true zurückliefert
                return true;
            }
        }

        [DispId(1610809468)]
        public bool IsPhxDummyAuftrag(string strAuftrag)
        {
            // This method and the next one record under the RecOps op codes rather than RecOps2.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps.IsPhxDummyAuftrag, strAuftrag))
            {
                try
                {
                    // The order is passed by value, so the caller's string cannot be changed,
                    // unlike the client number below, which is passed by ref.
                    bool ret = ComServerInstance.IsPhxDummyAuftrag(strAuftrag);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps.IsPhxDummyAuftrag, ex);
                    throw;
                }
            }
        }

        [DispId(1610809469)]
        public bool IsPhxDummyMandantNr(ref string strMandantNr)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps.IsPhxDummyMandantNr, strMandantNr))
            {
                try
                {
                    // The client number is passed by ref, so any change ComServerInstance makes to
                    // it reaches the COM caller.
                    bool ret = ComServerInstance.IsPhxDummyMandantNr(ref strMandantNr);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps.IsPhxDummyMandantNr, ex);
                    throw;
                }
            }
        }
    }
}
