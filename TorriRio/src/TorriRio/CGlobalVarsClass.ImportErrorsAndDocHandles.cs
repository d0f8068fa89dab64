/*
 * The five methods of the CGlobalVars interface (dispatch ids 14 to 18) that no other part of the class holds. Like
 * the other legacy members they are traced and forwarded to ComServerInstance.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using RecOps2 = Torderel.PeldeRel.Shared.Interfaces.OpCodes.LegacyGlobalVars2Module;

namespace TorriRio
{
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        /// <summary>
        /// Each method opens a trace scope under the LegacyGlobalVarsModule reason with an opcode
        /// from RecOps2, then forwards the call to ComServerInstance. The three int-returning
        /// methods attach the server's result to their scope before returning it, while the two
        /// void methods attach no return value. On any exception each method records the failure
        /// under its own opcode and rethrows it unchanged. Arguments passed by ref carry any values
        /// the server writes back to the COM caller.
        /// </summary>
        [DispId(14)]
        public void AddImportError(ref string strFehlerEintrag)
        {
            // The scope is not held in a variable because a void call has no return value to
            // attach.
            using (DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.AddImportError, strFehlerEintrag))
            {
                try
                {
                    ComServerInstance.AddImportError(ref strFehlerEintrag);
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.AddImportError, ex);
                    throw;
                }
            }
        }

        [DispId(15)]
        public void AddDocHandle(string strDokument_ID, string strDateiname, string strIndexsatz, ref int lReturn, ref int lErrorCode, ref string strErrorDesc)
        {
            // Only the document ID and file name are traced; strIndexsatz and the incoming ref
            // values are left out.
            using (DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.AddDocHandle, "{0} | {1}", strDokument_ID, strDateiname))
            {
                try
                {
                    ComServerInstance.AddDocHandle(strDokument_ID, strDateiname, strIndexsatz, ref lReturn, ref lErrorCode, ref strErrorDesc);
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.AddDocHandle, ex);
                    throw;
                }
            }
        }

        [DispId(16)]
        public int InitErrorLog(ref int lStatusBar, ref bool bShowDialog)
        {
            // The trace shows the status-bar and dialog values as they arrive, before the server
            // can overwrite them through ref.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.InitErrorLog, "{0} | {1}", lStatusBar, bShowDialog))
            {
                try
                {
                    int ret = ComServerInstance.InitErrorLog(ref lStatusBar, ref bShowDialog);

                    // The value is attached only on success, so a failing call leaves no return
                    // value on its scope.
                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.InitErrorLog, ex);
                    throw;
                }
            }
        }

        [DispId(17)]
        public int ParseGlobalVars(string strUser, ref string strImportstatus, ref string strFehlermeldung)
        {
            // Only strUser is traced; neither ref string is written to the trace in either
            // direction.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.ParseGlobalVars, strUser))
            {
                try
                {
                    int ret = ComServerInstance.ParseGlobalVars(strUser, ref strImportstatus, ref strFehlermeldung);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.ParseGlobalVars, ex);
                    throw;
                }
            }
        }

        [DispId(18)]
        public int set_strzVorlageName(ref string strArchivname, ref int lErrorNum, ref string strErrorDescr)
        {
            // Only the incoming archive name is traced; the error number and description reach the
            // caller through the ref arguments alone.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyGlobalVarsModule, RecOps2.set_strzVorlageName, strArchivname))
            {
                try
                {
                    int ret = ComServerInstance.set_strzVorlageName(ref strArchivname, ref lErrorNum, ref strErrorDescr);

                    scope.SetScopeReturnValue(ret);
                    return ret;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(RecOps2.set_strzVorlageName, ex);
                    throw;
                }
            }
        }
    }
}
