/*
 * Every call to the COM server instance from the base class follows the same steps: open a
 * recorder scope keyed by an operation code and the call's inputs, pass the arguments through
 * unchanged, record the outcome on the scope and return the server's result. On failure the same
 * operation code goes to the static error recorder, and the exception is rethrown with its
 * original stack trace, so callers see the server's exception. The program-path lookup works
 * differently: it never calls the server and instead checks two components in a fixed order. Each
 * method's DispId fixes its dispatch identifier for late-bound COM callers, so these values must
 * stay as they are. The methods share no state other than the server instance and the recorder.
 */
namespace TorriRio
{
    public partial class CGlobalVarsClass : global::Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, global::TorriRio.CGlobalVars, global::TorriRio._CGlobalVars
    {

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030030)]
        public bool GetTempFileName([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strPrefix, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempFileName)
        {
            // This is false only until the server call assigns it, and any exception is rethrown,
            // so a caller never receives this default.
            var result = default(bool);
            // The scope is opened before the try, so disposing it at the end of the using block
            // closes it both on success and when the rethrown exception leaves the method. The
            // prefix is recorded as the call's input.
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetTempFileName,
                                                                                                                             strPrefix))
            {
                try
                {
                    // TempFileName is passed by ref and marshalled as an in/out BSTR, so the
                    // caller's value goes to the server and the server's value comes back to the
                    // caller.
                    result = this.ComServerInstance.GetTempFileName(strPrefix,
                                                                    ref TempFileName);

                    // This runs after the call, so the trace holds the name the server wrote back
                    // rather than the one the caller sent in.
                    __dmsScope.RecordInformation(TempFileName);
                    // This line runs only when the server call returns, so a throwing call leaves
                    // the scope without a return value.
                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    // The error uses the same operation code as the scope, so it can be matched to
                    // its trace, and the bare throw keeps the original exception and stack trace.
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetTempFileName, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030031)]
        public bool CreateTempFileName([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strPrefix, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempFileName)
        {
            // The flow is the same as GetTempFileName, but with its own operation code so the two
            // calls can be told apart in the trace.
            var result = default(bool);
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CreateTempFileName,
                                                                                                                             strPrefix))
            {
                try
                {
                    result = this.ComServerInstance.CreateTempFileName(strPrefix,
                                                                       ref TempFileName);

                    __dmsScope.RecordInformation(TempFileName);
                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CreateTempFileName, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030032)]
        public bool CopyFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szOld, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szNew)
        {
            var result = default(bool);
            // The source and target are passed as format arguments for the "{0} > {1}" pattern, so
            // the trace shows the copy direction from szOld to szNew.
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile,
                                                                                                                             "{0} > {1}", szOld, szNew))
            {
                try
                {
                    result = this.ComServerInstance.CopyFile(szOld,
                                                             szNew);

                    // Only the server's boolean is added here, because both paths were already
                    // placed on the scope when it was opened.
                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030036)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string GetDMSProgPath()
        {
            // This stays null unless GetProgPathOfComponent assigns it through its ref parameter.
            // Callers also receive null when neither component is installed or when a non-system
            // error ends the lookup.
            string ret = null;
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetDMSProgPath))
            {
                try
                {
                    // This flag holds the lookup's result only for the trace, since the method
                    // returns the path and not the flag.
                    var pathFound = false;
                    // The component ids are the enum member names, because ToString on an enum
                    // value yields its name.
                    var entrakteComponentId = global::Torderel.PeldeRel.Shared.Interfaces.DmsComponentId.Entrakte.ToString();
                    var interfacetestComponentId = global::Torderel.PeldeRel.Shared.Interfaces.DmsComponentId.Interfacetest.ToString();

                    // Entrakte is checked first and wins when both components are installed, and
                    // Interfacetest is checked only when Entrakte is not. If neither is installed,
                    // no lookup runs, pathFound stays false and ret stays null, and both values are
                    // still recorded below.
                    if (IsInstalled_Component(entrakteComponentId))
                        pathFound = GetProgPathOfComponent(entrakteComponentId, ref ret);
                    else if (IsInstalled_Component(interfacetestComponentId))
                        pathFound = GetProgPathOfComponent(interfacetestComponentId, ref ret);

                    // This line is reached on every path that doesn't throw, including the one
                    // where no component matched, so the flag and path in the trace tell a found
                    // path from an empty result.
                    __dmsScope.RecordInformation("success {0} -> {1}", pathFound, ret);
                    __dmsScope.SetScopeReturnValue(ret);
                }
                catch (global::System.Exception ex)
                {
                    // Exceptions that DmsExceptionHelper.IsSystemException flags leave the method,
                    // and every other exception falls through to the logging below and a normal
                    // return.
                    if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    // within classic ALT-procedure GetDMSProgPath never throws an exception.
                    // so we only record here and return null (unless) an SK-Framework error occurs
                    __dmsScope.RecordInformation("NO DMS prog-path (<null>)");
                    // There is no rethrow here, so ret is returned as it stood when the exception
                    // occurred. It is null if the failure came before GetProgPathOfComponent
                    // assigned it.
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetDMSProgPath, ex);
                }
            }
            return ret;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030037)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string GetPathToBrokerServer()
        {
            // This holds the server's path, and because failures are rethrown, this default is
            // never what a caller receives.
            var result = default(string);
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetPathToBrokerServer))
            {
                try
                {
                    // The path goes back to the caller exactly as the server gave it, with no
                    // check or change on this side.
                    result = this.ComServerInstance.GetPathToBrokerServer();

                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetPathToBrokerServer, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x6003003B)]
        public bool CopyFile2([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szOld, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szNew)
        {
            var result = default(bool);
            // CopyFile2 has the same shape as CopyFile, but its own operation code and dispatch ID
            // keep the two copy calls apart in the trace and in COM dispatch.
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile2,
                                                                                                                             "{0} > {1}", szOld, szNew))
            {
                try
                {
                    result = this.ComServerInstance.CopyFile2(szOld,
                                                              szNew);

                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile2, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x6003003F)]
        public bool CopyFile3([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strSource, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strDest, [global::System.Runtime.InteropServices.In] int lFlags, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref int lUserAborted, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string strProgressTitle)
        {
            var result = default(bool);
            // All five inputs go onto the scope. lUserAborted is captured here at its incoming
            // value, before the server call can change it through the ref parameter.
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile3,
                                                                                                                             "{0} > {1} | {2} | {3} | {4}", strSource, strDest, lFlags, lUserAborted, strProgressTitle))
            {
                try
                {
                    // lUserAborted is passed by ref and marshalled in both directions, so the
                    // value the server sets is handed back to the caller, while lFlags and
                    // strProgressTitle are passed through untouched.
                    result = this.ComServerInstance.CopyFile3(strSource,
                                                              strDest,
                                                              lFlags,
                                                              ref lUserAborted,
                                                              strProgressTitle);

                    // Only the boolean is added after the call, so the value written back to
                    // lUserAborted does not appear on the scope.
                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.CopyFile3, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030040)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string GetWindowsArchiefPath()
        {
            var result = default(string);
            // This follows the same forwarding steps as GetPathToBrokerServer, with its own
            // operation code, and any server failure is logged and rethrown.
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetWindowsArchiefPath))
            {
                try
                {
                    result = this.ComServerInstance.GetWindowsArchiefPath();

                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetWindowsArchiefPath, ex);
                    throw;
                }
            }
            return result;
        }

        // Methods
        [global::System.Runtime.InteropServices.DispId(0x60030041)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string GetProgramIniPath()
        {
            var result = default(string);
            using (var __dmsScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Intern,
                                                                                                                             global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetProgramIniPath))
            {
                try
                {
                    // The ini path comes straight from the server and isn't cached here, so every
                    // call reaches the server again.
                    result = this.ComServerInstance.GetProgramIniPath();

                    __dmsScope.SetScopeReturnValue(result);
                }
                catch (global::System.Exception ex)
                {
                    // The error is logged under GetProgramIniPath's operation code and then
                    // rethrown, so unlike the program-path lookup, a failure here reaches the COM
                    // caller.
                    global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVars2Module.GetProgramIniPath, ex);
                    throw;
                }
            }
            return result;
        }
    }
}
