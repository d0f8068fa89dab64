/*
 * Forwards a recipient-record check to the wrapped COM server by late binding, tracing the
 * argument and the boolean result in a recorder scope and recording any exception before
 * rethrowing it.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using OpCodes = Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
    {
        [DispId(1610809449)]
        public bool VerifyN_ABS_EMPF(
            [In] [MarshalAs(UnmanagedType.Interface)] CN_ABS_EMPF objN_ABS_EMPF,
            [In] [Out] ref bool bVorhanden,
            [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
        {
          // A null record is traced as "<null>"; the using block disposes the scope whether the
          // call returns or throws.
          using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LegacyCode, OpCodes.LegacySql2Module.VerifyN_ABS_EMPF, objN_ABS_EMPF != null ? objN_ABS_EMPF.ToString() : "<null>"))
          {
            try
            {
              // Late-bound call; both ref arguments carry the server's writes back to the caller.
              bool result = this.ComServerInstance.VerifyN_ABS_EMPF(objN_ABS_EMPF, ref bVorhanden, ref objBasicTools);
              scope.SetScopeReturnValue(result);
              return result;
            }
            catch (Exception ex)
            {
              DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_ABS_EMPF, ex);
              throw;
            }
          }
        }
    }
}
