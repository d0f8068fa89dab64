/*
 * Exposes a COM automation class whose every method hands its arguments unchanged to the inherited
 * ComServerInstance and returns that call's boolean. Each method has the same shape. It opens a
 * recording scope keyed by an op code and a text summary of its input, then calls through and
 * stores the result on the scope. On any exception it records the error and rethrows, so the COM
 * caller still sees the failure. Ref parameters pass straight through, so whatever the server
 * writes into them reaches the caller, and no state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Torderel.PeldeRel.Shared.Interfaces;
using Microsoft.CSharp.RuntimeBinder;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio{

  /// <summary>
  /// AutoDispatch exposes the public members to late-bound callers through IDispatch, and COM
  /// clients find the class by the fixed Guid and ProgId, so changing either breaks existing
  /// registrations.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
  public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
  {
    /// <summary>
    /// Dispatch callers may bind by these numeric ids, so each method's DispId must stay the same
    /// even if methods are reordered or renamed.
    /// </summary>
    [DispId(1610809418)]
    public bool GetGetMdtInfosFromBez([MarshalAs(UnmanagedType.BStr), In] string strMANDANT_BEZ, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_ID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_NR, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_ACL, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_GRUPPE, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_KATEGORIE, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_PLZ, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_ORT, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_STR, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_VERANTW, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_V_ABSCHLUSS, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_V_FIBU, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_V_LOHN, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_V_STEUERN, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_STATUS, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strMANDANT_STEUER, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strSYSTIMESTAMP, [MarshalAs(UnmanagedType.Interface), In, Out] ref CGlobalVars objBasicTools)
    {
      // The using statement takes the whole try statement as its body, so the scope is disposed
      // after both the normal return and the rethrow, and the error is recorded while the scope is
      // still open.
      using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyStubCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetGetMdtInfosFromBez, strMANDANT_BEZ))
        try
        {
          // All sixteen ref strings and objBasicTools go out with the caller's current values and
          // come back with whatever the server left in them, and their order must match the server
          // method's parameter order.
          bool scopeReturnValue = ComServerInstance.GetGetMdtInfosFromBez(strMANDANT_BEZ, ref strMANDANT_ID, ref strMANDANT_NR, ref strMANDANT_ACL, ref strMANDANT_GRUPPE, ref strMANDANT_KATEGORIE, ref strMANDANT_PLZ, ref strMANDANT_ORT, ref strMANDANT_STR, ref strMANDANT_VERANTW, ref strMANDANT_V_ABSCHLUSS, ref strMANDANT_V_FIBU, ref strMANDANT_V_LOHN, ref strMANDANT_V_STEUERN, ref strMANDANT_STATUS, ref strMANDANT_STEUER, ref strSYSTIMESTAMP, ref objBasicTools);
          // The result is stored on the scope before returning so the recording includes it, and
          // when the call throws this line is never reached.
          scope.SetScopeReturnValue(scopeReturnValue);
          return scopeReturnValue;
        }
        catch (Exception ex)
        {
          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.GetGetMdtInfosFromBez, ex);
          // A bare throw keeps the original stack trace, so the caller gets the server's exception
          // unchanged.
          throw;
        }
    }

    [DispId(1610809421)]
    public bool FillN_PA_ART([MarshalAs(UnmanagedType.Interface), In] CN_PA_ART objN_PA_ART, [MarshalAs(UnmanagedType.Interface), In, Out] ref CGlobalVars objBasicTools)
    {
      // The cast to object makes this a plain reference check, so a null argument is logged as
      // "<null>" instead of failing in ToString, while null is still passed on to the server
      // unchanged.
      using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyStubCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PA_ART, ((object)objN_PA_ART) != null ? objN_PA_ART.ToString() : "<null>"))
        try
        {
          // objBasicTools is the ref parameter, so any replacement the server makes is returned to
          // the caller.
          bool scopeReturnValue = ComServerInstance.FillN_PA_ART(objN_PA_ART, ref objBasicTools);
          scope.SetScopeReturnValue(scopeReturnValue);
          return scopeReturnValue;
        }
        catch (Exception ex)
        {
          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PA_ART, ex);
          throw;
        }
    }

    [DispId(1610809422)]
    public bool FillN_PA_DOKUART([MarshalAs(UnmanagedType.Interface), In] CN_PA_DOKUART objN_PA_DOKUART, [MarshalAs(UnmanagedType.Interface), In, Out] ref CGlobalVars objBasicTools)
    {
      // This method uses the same null-safe summary and recording pattern as FillN_PA_ART, with a
      // different op code and row type.
      using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyStubCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PA_DOKUART, ((object)objN_PA_DOKUART) != null ? objN_PA_DOKUART.ToString() : "<null>"))
        try
        {
          bool scopeReturnValue = ComServerInstance.FillN_PA_DOKUART(objN_PA_DOKUART, ref objBasicTools);
          scope.SetScopeReturnValue(scopeReturnValue);
          return scopeReturnValue;
        }
        catch (Exception ex)
        {
          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PA_DOKUART, ex);
          throw;
        }
    }

    [DispId(1610809423)]
    public bool FillN_PE_DOKUART([MarshalAs(UnmanagedType.Interface), In] CN_PE_DOKUART objN_PE_DOKUART, [MarshalAs(UnmanagedType.Interface), In, Out] ref CGlobalVars objBasicTools)
    {
      // This method follows the same pattern again for the CN_PE_DOKUART type.
      using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyStubCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PE_DOKUART, ((object)objN_PE_DOKUART) != null ? objN_PE_DOKUART.ToString() : "<null>"))
        try
        {
          bool scopeReturnValue = ComServerInstance.FillN_PE_DOKUART(objN_PE_DOKUART, ref objBasicTools);
          scope.SetScopeReturnValue(scopeReturnValue);
          return scopeReturnValue;
        }
        catch (Exception ex)
        {
          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.FillN_PE_DOKUART, ex);
          throw;
        }
    }

    [DispId(1610809424)]
    public bool InsertN_PA_ART([MarshalAs(UnmanagedType.Interface), In] CN_PA_ART objN_PA_ART, [MarshalAs(UnmanagedType.Interface), In, Out] ref CGlobalVars objBasicTools)
    {
      // The insert is recorded under its own op code, so its results and errors can be told apart
      // from the fill call on the same row type.
      using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyStubCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PA_ART, ((object)objN_PA_ART) != null ? objN_PA_ART.ToString() : "<null>"))
        try
        {
          bool scopeReturnValue = ComServerInstance.InsertN_PA_ART(objN_PA_ART, ref objBasicTools);
          scope.SetScopeReturnValue(scopeReturnValue);
          return scopeReturnValue;
        }
        catch (Exception ex)
        {
          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PA_ART, ex);
          throw;
        }
    }

  }
}
