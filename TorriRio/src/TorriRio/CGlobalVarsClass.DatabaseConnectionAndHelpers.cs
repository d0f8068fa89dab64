/*
 * Each public method is a COM entry point with a fixed dispatch ID that forwards to
 * `ComServerInstance`. It opens a recorder scope with its opcode and incoming arguments, stores
 * the result on the scope and returns it. On failure it records the error and rethrows. Private
 * members resolve backend services from `DmsServiceProvider` on first use, split delimited
 * strings, and probe the Saperion application so that a broken COM wrapper is reset or dropped.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions;

namespace TorriRio
{
public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
{
    private Guid ProtocolHandle { get; set; }
    [DispId(1610809470)]
    public bool IsPhxDummyMandantBez([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMandantBez)
    {
        // The scope is disposed on both return and throw, so the recorded call is closed even when
        // the server call fails.
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.IsPhxDummyMandantBez, strMandantBez))
        {
            try
            {
                // The argument is passed by ref, so any value the server writes back reaches the
                // COM caller; the scope has already recorded the value as it came in.
                bool returnValue = this.ComServerInstance.IsPhxDummyMandantBez(ref strMandantBez);
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.IsPhxDummyMandantBez, ex);
                // A bare `throw` keeps the original stack trace, and the error is recorded while
                // the scope is still open.
                throw;
            }
        }
    }
    [DispId(1610809471)]
    public bool IsPhxDummyMandantID([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMandantID)
    {
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.IsPhxDummyMandantID, strMandantID))
        {
            try
            {
                bool returnValue = this.ComServerInstance.IsPhxDummyMandantID(ref strMandantID);
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.IsPhxDummyMandantID, ex);
                throw;
            }
        }
    }
    [DispId(1610809475)]
    public bool OpenDatabaseConnection()
    {
        // The cast gives the null a string type so that it can bind to an overload taking a string
        // argument; there are no arguments to record.
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.OpenDatabaseConnection, (string)null))
        {
            try
            {
                bool returnValue = this.ComServerInstance.OpenDatabaseConnection();
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.OpenDatabaseConnection, ex);
                throw;
            }
        }
    }
    [DispId(1610809476)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public string INIGetValue([In, MarshalAs(UnmanagedType.BStr)] string path, [In, MarshalAs(UnmanagedType.BStr)] string sect, [In, MarshalAs(UnmanagedType.BStr)] string key)
    {
        // The logged text lists path, sect and then key, the same order the server receives
        // them.
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.INIGetValue, "{0} | {1} | {2}", new object[] { path, sect, key }))
        {
            try
            {
                string returnValue = this.ComServerInstance.INIGetValue(path, sect, key);
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.INIGetValue, ex);
                throw;
            }
        }
    }
    [DispId(1610809477)]
    public bool CloseDatabaseConnection()
    {
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.CloseDatabaseConnection, (string)null))
        {
            try
            {
                bool returnValue = this.ComServerInstance.CloseDatabaseConnection();
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.CloseDatabaseConnection, ex);
                throw;
            }
        }
    }
    [DispId(1610809480)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public string F_selectdocLong([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strDocs, [In, Out] ref int lIndex)
    {
        // Only the incoming `strDocs` and `lIndex` are recorded; any values the server writes back
        // through the ref parameters are not logged, only the return value.
        using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Call, OpCodes.LegacyGlobalVarsModule.F_selectdocLong, "{0} | {1}", new object[] { strDocs, lIndex }))
        {
            try
            {
                string returnValue = this.ComServerInstance.F_selectdocLong(ref strDocs, ref lIndex);
                recorderScope.SetScopeReturnValue(returnValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.LegacyGlobalVarsModule.F_selectdocLong, ex);
                throw;
            }
        }
    }

    private IDmsBackendSessionManager BackendSessionManager
    {
        get
        {
            if (_backendSessionManager is null)
            {
                // The null check skips `EnsureInitialized` after the first success.
                // `EnsureInitialized` publishes only one value even if concurrent first calls each
                // run the factory. It throws `InvalidOperationException` if the factory returns
                // null.
                _backendSessionManager = LazyInitializer.EnsureInitialized
                (
                    target: ref _backendSessionManager,
                    valueFactory: () => DmsServiceProvider.GetService<IDmsBackendSessionManager>()
                );
            }
            return _backendSessionManager;
        }
    }
    private ISaperionApplication SaperionApplication
    {
        get
        {
            if (_application is null)
            {
                // `GuardSaperionApplication` can set `_application` back to null, so the next read
                // resolves a fresh instance from the service provider.
                _application = LazyInitializer.EnsureInitialized
                (
                    target: ref _application,
                    valueFactory: () => DmsServiceProvider.GetService<ISaperionApplication>()
                );
            }
            return _application;
        }
    }
    private IDateTimeHelperService DateTimeHelperService
    {
        get
        {
            if (_dateTimeHelperService is null)
            {
                // This uses the same pattern as the other lazy getters: one resolve from the
                // service provider, then the cached value.
                _dateTimeHelperService = LazyInitializer.EnsureInitialized
                (
                    target: ref _dateTimeHelperService,
                    valueFactory: () => DmsServiceProvider.GetService<IDateTimeHelperService>()
                );
            }
            return _dateTimeHelperService;
        }
    }

    /// <summary>
    /// Returns null rather than an empty array for null or empty input, and drops empty tokens; for
    /// example "a;;b" with ';' gives ["a", "b"], while ";" gives an empty array.
    /// </summary>
    private string[] GetPartsFromSeparatedString(string? data, char delimiter)
    {
        string[]? tokens = null;
        if (!string.IsNullOrEmpty(data))
        {
            tokens = data.Split(delimiter).Where(part => !string.IsNullOrEmpty(part)).ToArray();
        }
        // The null-forgiving operator only silences the compiler, so callers still receive null
        // for null or empty input.
        return tokens!;
    }

    private void GuardSaperionApplication()
    {
        // Reading the property here may itself resolve the application from the service provider
        // on first use.
        if (this.SaperionApplication is not null)
        {
            try
            {
                // The value is read only to touch the COM object; a released runtime-callable
                // wrapper throws `InvalidComObjectException`.
                var version = this.SaperionApplication.Version;
            }
            catch (InvalidComObjectException)
            {
                // In this branch the cached instance is kept and its native object is reset
                // instead, and reset failures are swallowed unless `IsSystemException` reports
                // them.
                if (this._application is not null)
                {
                    try
                    {
                        this._application.AsNativeObjectSupplier().ResetNativeObject();
                    }
                    catch (Exception ex)
                    {
                        if (ex.IsSystemException()) throw;
                    }
                }
            }
            catch (Exception ex)
            {
                // For any other non-system exception the cached instance is discarded, so the next
                // `SaperionApplication` access re-resolves it.
                if (ex.IsSystemException()) throw;
                this._application = null;
            }
        }
    }
}
}
