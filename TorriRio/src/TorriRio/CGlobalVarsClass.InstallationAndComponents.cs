/*
 * Exposes legacy global helper calls to COM clients and traces each one through DmsRecorder. Most
 * methods follow one pattern: open a recorder scope with the incoming arguments, forward to
 * ComServerInstance, store the result on the scope and, on failure, record the error and rethrow.
 * The two component-path and install checks are different. They query DmsConfigDb directly, skip
 * empty ids and turn any exception into false. IsRunningOnWTS falls back to false as well, except
 * for exceptions that IsSystemException() flags, which still propagate.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

#pragma warning disable 1591

namespace TorriRio
{
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        [DispId(1610809410)]
        public bool GetInstalledSaperionVersion(
          [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSaperionVersion,
          [In, Out, MarshalAs(UnmanagedType.Struct)] ref object strTORDERELVersion)
        {
            // The scope records both values as they arrive, before the server call can overwrite
            // these ref parameters. The trace therefore shows the inputs, not the returned version
            // strings.
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.GetInstalledSaperionVersion, "{0} | {1}", (object)strSaperionVersion, (object)strTORDERELVersion))
            {
                try
                {
                    bool result = ComServerInstance.GetInstalledSaperionVersion(ref strSaperionVersion, ref strTORDERELVersion);
                    // The result is stored on the scope before the using block ends, so disposing
                    // the scope can trace it. On an exception no return value is set.
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.GetInstalledSaperionVersion, exception);
                    // A bare throw keeps the original stack trace. COM interop then turns the
                    // exception into a failure HRESULT for the caller, so the error is both
                    // recorded and reported.
                    throw;
                }
            }
        }

        [DispId(1610809414)]
        public int GetServiceStatus(
          [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strServiceName)
        {
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.GetServiceStatus, strServiceName))
            {
                try
                {
                    int result = ComServerInstance.GetServiceStatus(ref strServiceName);
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.GetServiceStatus, exception);
                    throw;
                }
            }
        }

        [DispId(1610809418)]
        public bool GetMobileClientState([In, Out] ref bool blnIsMobileClient)
        {
            // The flag is traced as text such as "True" or "False", showing the value the client
            // passed in before the server may change it.
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.GetMobileClientState, blnIsMobileClient.ToString()))
            {
                try
                {
                    bool result = ComServerInstance.GetMobileClientState(ref blnIsMobileClient);
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.GetMobileClientState, exception);
                    throw;
                }
            }
        }

        [DispId(1610809422)]
        public bool IsInstalled_Component(
          [In, MarshalAs(UnmanagedType.BStr)] string strCompID)
        {
            // Defaults to false, so a null or empty id returns false without a database query or
            // any trace entry.
            var result = false;
            if (!string.IsNullOrEmpty(strCompID))
            {
                try
                {
                    result = DmsConfigDb.IsComponentInstalled(strCompID);
                    // Traced as a single Detail entry rather than a COM scope. Example: an
                    // installed id "X" gives "X > installed True".
                    DmsRecorder.Record(Reasons.Detail, OpCodes.LegacyGlobalVars2Module.IsInstalled_Component, "{0} > installed {1}", strCompID, result);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.IsInstalled_Component, exception);
                    // The error is swallowed here, so the caller cannot tell a failed lookup from
                    // a component that is not installed.
                    result = false;
                }
            }

            return result;
        }

        [DispId(1610809426)]
        public bool SaveChangesEx(
          [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object objDocument,
          [In, Out] ref bool blnSilent)
        {
            // Neither the document object nor the silent flag is traced; only entry, exit and the
            // result are recorded.
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.SaveChangesEx))
            {
                try
                {
                    bool result = ComServerInstance.SaveChangesEx(ref objDocument, ref blnSilent);
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.SaveChangesEx, exception);
                    throw;
                }
            }
        }

        [DispId(1610809430)]
        public bool GetProgPathOfComponent(
          [In, MarshalAs(UnmanagedType.BStr)] string strComponentId,
          [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strProgPath)
        {
            var result = false;
            if (!string.IsNullOrEmpty(strComponentId))
            {
                try
                {
                    // The caller's strProgPath is replaced only when this lookup returns. If the
                    // id is empty or the lookup throws, the value passed in stays unchanged.
                    strProgPath = DmsConfigDb.GetComponentProgPath(strComponentId);
                    // Success means a non-empty path came back. A component with no configured
                    // path gives false even though no error occurred.
                    result = !string.IsNullOrEmpty(strProgPath);
                    DmsRecorder.Record(Reasons.COM, OpCodes.LegacyGlobalVars2Module.GetProgPathOfComponent, "{0} -> {1} [{2}]", strComponentId, strProgPath, result);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.GetProgPathOfComponent, exception);
                    // As with the install check, exceptions never reach the COM client; they are
                    // recorded and reported as false.
                    result = false;
                }
            }

            return result;
        }

        [DispId(1610809434)]
        public bool GetDataPathOfComponent(
          [In, MarshalAs(UnmanagedType.BStr)] string strComponentId,
          [In, MarshalAs(UnmanagedType.BStr)] string strCompVersion,
          [In, MarshalAs(UnmanagedType.Struct)] object strDataCategory,
          [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strDataPath)
        {
            // Only the id and version are traced; the data category and the output path are left
            // out of the scope arguments.
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.GetDataPathOfComponent, "{0} | {1}", strComponentId, strCompVersion))
            {
                try
                {
                    bool result = ComServerInstance.GetDataPathOfComponent(strComponentId, strCompVersion, strDataCategory, ref strDataPath);
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.GetDataPathOfComponent, exception);
                    throw;
                }
            }
        }

        [DispId(1610809438)]
        public bool IsRunningOnWTS()
        {
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.IsRunningOnWTS))
            {
                bool result;
                try
                {
                    result = DmsSystemInfo.IsRunningOnWts();
                }
                catch (Exception exception)
                {
                    // Exceptions flagged by IsSystemException() are rethrown before RecordError
                    // runs, so they skip the error record and reach the caller. All other
                    // exceptions are recorded and downgraded to false.
                    if (exception.IsSystemException())
                        throw;
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.IsRunningOnWTS, exception);
                    result = false;
                }
                // This sits after the try/catch, so the scope records the real answer and the
                // fallback false alike.
                mainScope.SetScopeReturnValue(result);
                return result;
            }
        }

        [DispId(1610809439)]
        public bool INIDeleteKey(
          [In, MarshalAs(UnmanagedType.BStr)] string path,
          [In, MarshalAs(UnmanagedType.BStr)] string sect,
          [In, MarshalAs(UnmanagedType.BStr)] string key)
        {
            // Path, section and key are all traced, so the log shows exactly which INI entry the
            // client asked to delete.
            using (var mainScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyGlobalVars2Module.INIDeleteKey, "{0} | {1} | {2}", path, sect, key))
            {
                try
                {
                    bool result = ComServerInstance.INIDeleteKey(path, sect, key);
                    mainScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyGlobalVars2Module.INIDeleteKey, exception);
                    throw;
                }
            }
        }
    }
}
