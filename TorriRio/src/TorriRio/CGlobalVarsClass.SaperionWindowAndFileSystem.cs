/*
 * Exposes COM dispatch methods that either pass straight through to ComServerInstance or answer
 * from services fetched with GetService. Each pass-through method opens a recorder scope with its
 * op code and formatted arguments, then calls the server with the same ref arguments so that
 * changes flow back to the COM caller. Where there is a return value, it is stored on the scope;
 * on failure the exception is recorded and then rethrown unchanged. The folder and existence
 * queries instead look up a provider service on each call. When the provider is absent they record
 * an Ex-level message and return null or false rather than throwing, and nothing is cached between
 * calls.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

using static Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider;

namespace TorriRio
{
  public partial class CGlobalVarsClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CGlobalVars, _CGlobalVars
  {
    /// <summary>
    /// The DispId values run consecutively from here, and late-binding COM clients call members by
    /// these numbers, so each number must stay attached to the same method.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610809380)]
    public void SetUserAbbruch()
    {
      // Disposing the scope at the end of the using block closes the recorded call, so the scope
      // also brackets calls that end in an exception.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.SetUserAbbruch))
      {
        try
        {
          ComServerInstance.SetUserAbbruch();
        }
        catch (System.Exception ex)
        {
          // The recorder gets the error first; the bare throw then keeps the original stack trace,
          // and the COM caller receives the failure as an error HRESULT.
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.SetUserAbbruch, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809381)]
    public void SetSaperionINIEntry([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strSection,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strKey,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strValue,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int lTargetIni)
    {
      // The arguments are formatted into the record before the call, so the log shows the values
      // passed in, not any values the server writes back through the ref parameters.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.SetSaperionINIEntry,
                                                 "{0} | {1} | {2} | {3}", strSection, strKey, strValue, lTargetIni)) 
      {
        try
        {
          // All four parameters are passed by ref, so anything the server assigns to them returns
          // to the COM caller through the In/Out marshaling.
          ComServerInstance.SetSaperionINIEntry(ref strSection, ref strKey, ref strValue, ref lTargetIni);
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.SetSaperionINIEntry, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809382)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Must be variant in COM")]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public object GetSaperionINIEntry([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strSection,
                                      [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strKey,
                                      [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strValueType,
                                      [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool bSilent)
    {
      // As in SetSaperionINIEntry, the record holds the incoming values, with bSilent formatted as
      // True or False.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.GetSaperionINIEntry,
                                                 "{0} | {1} | {2} | {3}", strSection, strKey, strValueType, bSilent))
      {
        try
        {
          // The object return is marshaled as a VARIANT (UnmanagedType.Struct), so whatever the
          // server returns, whether a string, a number or null, reaches the caller unconverted.
          object rc = ComServerInstance.GetSaperionINIEntry(ref strSection, ref strKey, ref strValueType, ref bSilent);

          // A null result is recorded as the text "<null>" so the scope always receives a value,
          // while the caller still gets the null itself.
          scope.SetScopeReturnValue(rc ?? "<null>");

          return rc;
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.GetSaperionINIEntry, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809383)]
    public bool NewSaperionDocument([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object objDocument,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strStammdatenLandschaft,
                                    [System.Runtime.InteropServices.In] int lCount)
    {
      // Only strStammdatenLandschaft is recorded; the document object and lCount never appear in
      // the log.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.NewSaperionDocument, strStammdatenLandschaft))
      {
        try
        {
          // objDocument is passed by ref, so a document object that the server assigns is handed
          // back to the caller as an IDispatch.
          bool rc = ComServerInstance.NewSaperionDocument(ref objDocument, strStammdatenLandschaft, lCount);

          scope.SetScopeReturnValue(rc);

          return rc;
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.NewSaperionDocument, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809384)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Must be variant in COM")]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public object Sleep([System.Runtime.InteropServices.In] int lCount)
    {
      // The count is recorded as text formatted with the current culture, before the server is
      // called.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.Sleep,
                                                 lCount.ToString(System.Globalization.CultureInfo.CurrentCulture)))
      {
        try
        {
          object rc = ComServerInstance.Sleep(lCount);

          // Unlike GetSaperionINIEntry, the result is recorded as its string form, and a null
          // result is recorded as "<null>".
          scope.SetScopeReturnValue(rc?.ToString() ?? "<null>");

          return rc;
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.Sleep, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809385)]
    public int BeforeSaperionWindow([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object objSaperionApp)
    {
      // The application object appears in the record only through its ToString text, which for a
      // COM object is usually just its runtime type name; null is logged as "<null>".
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.BeforeSaperionWindow,
                                                 objSaperionApp?.ToString() ?? "<null>"))
      {
        try
        {
          int rc = ComServerInstance.BeforeSaperionWindow(objSaperionApp);

          scope.SetScopeReturnValue(rc);

          return rc;
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.BeforeSaperionWindow, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809386)]
    public void AfterSaperionWindow([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object objSaperionApp,
                                    [System.Runtime.InteropServices.In] int hWnd)
    {
      // hWnd is not included in the record; only the application object's text is.
      using (var scope = DmsRecorder.RecordScope(Reasons.Both, OpCodes.LegacyGlobalVarsModule.AfterSaperionWindow,
                                                 objSaperionApp?.ToString() ?? "<null>"))
      {
        try
        {
          ComServerInstance.AfterSaperionWindow(objSaperionApp, hWnd);
        }
        catch (System.Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.AfterSaperionWindow, ex);
          throw;
        }
      }
    }

    [System.Runtime.InteropServices.DispId(1610809387)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Must be variant in COM")]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public object GetWindowsDir()
    {
      // Starts as null so that a missing provider returns an empty VARIANT to the COM caller
      // instead of an error.
      object rc = null;
      // These lookup methods open no recorder scope, so a successful call leaves no record.
      var diagnosticsService = GetService<ISystemInformationProvider>();

      if (diagnosticsService != null)
      {
        rc = diagnosticsService.WindowsDirectory;
      }
      else
      {
        // This is recorded at Ex level, but no exception is raised; the lookup methods use
        // LegacyGlobalVars2Module op codes while the pass-through methods use
        // LegacyGlobalVarsModule.
        DmsRecorder.Record(Reasons.Ex, OpCodes.LegacyGlobalVars2Module.GetWindowsDir, "information-provider-service NOT present!");
      }

      return rc;
    }

    [System.Runtime.InteropServices.DispId(1610809388)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Must be variant in COM")]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public object GetWindowsSysDir() 
    {
      // Follows the same pattern as GetWindowsDir, but reads SystemDirectory instead of
      // WindowsDirectory.
      object rc = null;
      var diagnosticsService = GetService<ISystemInformationProvider>();

      if (diagnosticsService != null)
      {
        rc = diagnosticsService.SystemDirectory;
      }
      else
      {
        DmsRecorder.Record(Reasons.Ex, OpCodes.LegacyGlobalVars2Module.GetWindowsSysDir, "information-provider-service NOT present!");
      }

      return rc;
    }

    [System.Runtime.InteropServices.DispId(1610809389)]
    public bool FileExists([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Filename)
    {
      // false is also the answer when the file-services provider is missing, so the caller cannot
      // tell "not found" from "no service" without the recorder output.
      bool rc = false;
      var exists = GetService<IFileServicesProvider>();

      if (exists != null)
      {
        // Filename arrives as a VARIANT; the as cast turns any non-string value, such as a number,
        // into null, and that null is what Exists receives.
        rc = exists.Exists(Filename as string);
      }
      else
      {
        DmsRecorder.Record(Reasons.Ex, OpCodes.LegacyGlobalVars2Module.FileExists, "file-services-provider-service NOT present!");
      }

      return rc;
    }

    [System.Runtime.InteropServices.DispId(1610809390)]
    public bool DirExists([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Filename)
    {
      bool rc = false;
      // Uses the directory-services provider, the same one GetTempPath reads, not the
      // file-services provider used by FileExists.
      var exists = GetService<IDirectoryServicesProvider>();

      if (exists != null)
      {
        // Same cast as FileExists: a non-string VARIANT reaches Exists as null.
        rc = exists.Exists(Filename as string);
      }
      else
      {
        DmsRecorder.Record(Reasons.Ex, OpCodes.LegacyGlobalVars2Module.DirExists, "directory-services-provider-service NOT present!");
      }

      return rc;
    }

    [System.Runtime.InteropServices.DispId(1610809391)]
    public bool GetTempPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempPath)
    {
      // The result becomes true only when the provider exists and returns a non-empty path.
      bool rc = false;
      var tempPath = GetService<IDirectoryServicesProvider>();

      if (tempPath != null)
      {
        // TempPath is overwritten before the check, so even a null or empty path from the provider
        // replaces the caller's value; without a provider the caller's value is left unchanged.
        TempPath = tempPath.TempPath;
        rc = !string.IsNullOrEmpty(TempPath);
        // The Dbg-level record carries both the outcome and the path, which helps trace a false
        // result back to an empty provider value.
        DmsRecorder.Record(Reasons.Dbg, OpCodes.LegacyGlobalVars2Module.GetTempPath, "{0} | {1}", rc, TempPath);
      }
      else
      {
        DmsRecorder.Record(Reasons.Ex, OpCodes.LegacyGlobalVars2Module.GetTempPath, "directory-services-provider-service NOT present!");
      }

      return rc;
    }
  }
}
