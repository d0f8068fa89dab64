/*
 * Exposes tool functions to COM clients under a fixed class ID and ProgId, wrapping each call in a
 * recorder scope that logs its arguments and, on success, its return value. Mask, module,
 * file-time and program-start queries are forwarded to the server object ComServerInstance with
 * the caller's ref arguments, so any values the server writes back reach the COM caller. ID
 * creation and substring extraction run locally. Forwarded queries record and rethrow every
 * exception. GetGUID, MidEx and ShellSync rethrow only exceptions that DmsExceptionHelper
 * classifies as system exceptions, and otherwise return false, an empty string or 0.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using VBA;

namespace TorriRio
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("9C045E87-CEDC-401B-A974-A4B8A52FB3C3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CTools")]
    [global::Torderel.PeldeRel.Shared.Interfaces.DmsLegacyProgIdAttribute("DvBStdDMSBLegacy.CTools")]
    public class CToolsClass : BaseCoClass, CTools, _CTools
    {
        /// <summary>
        /// The constructor's only work is opening and disposing a recorder scope, so each
        /// construction is logged once and no server call is made here.
        /// </summary>
        public CToolsClass()
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.CToolsConstructor, "constructor");
        }

        [DispId(1610809346)]
        public bool GetMasksUsingMacros([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMacroName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strModuleName, [In, Out] ref bool blnShowReport, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Collection colMasks)
        {
            // The scope is disposed when the method exits, after the return value has been
            // attached, so the record spans the whole forwarded call; the format joins macro and
            // module name, for example "Init | Main".
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetMasksUsingMacros,
                format: "{0} | {1}", strMacroName, strModuleName);

            try
            {
                // A null collection is replaced by a fresh one from CreateVbaCollection before
                // forwarding, so the server always gets an object to fill and, through ref, the
                // caller gets it back even when it passed Nothing.
                if (colMasks is null)
                {
                    colMasks = CreateVbaCollection();
                }

                // All four arguments go by reference, so changes the server makes to the names,
                // the report flag or the collection are returned to the COM client.
                bool result = ComServerInstance.GetMasksUsingMacros(ref strMacroName, ref strModuleName, ref blnShowReport, ref colMasks);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetMasksUsingMacros, exc);
                // Bare throw keeps the original stack trace after the error is recorded; unlike
                // GetGUID and MidEx, no exception here is turned into a false result.
                throw;
            }
        }

        [DispId(1610809352)]
        public bool ExistsModule([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strModuleName)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ExistsModule,
                strModuleName);

            try
            {
                bool result = ComServerInstance.ExistsModule(ref strModuleName);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ExistsModule, exc);
                throw;
            }
        }

        [DispId(1610809353)]
        public bool ExistsMask([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMaskName)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ExistsMask,
                strMaskName);

            try
            {
                bool result = ComServerInstance.ExistsMask(ref strMaskName);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ExistsMask, exc);
                throw;
            }
        }

        /// <summary>
        /// Struct marshaling of the object return makes it a VARIANT, so whatever type the server
        /// returns for the file time passes through unconverted.
        /// </summary>
        [DispId(1610809355)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public object GetFileTimeModule([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strModuleName)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetFileTimeModule,
                strModuleName);

            try
            {
                object result = ComServerInstance.GetFileTimeModule(ref strModuleName);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetFileTimeModule, exc);
                throw;
            }
        }

        [DispId(1610809362)]
        public bool GetGUID([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strGUID)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetGUID,
                strGUID);

            try
            {
                // The incoming strGUID value is only recorded; it is overwritten below, first with
                // an empty string and then with the new ID.
                var guid = Guid.NewGuid();
                strGUID = string.Empty;
                if (guid != Guid.Empty)
                {
                    // Format "D" gives 32 hex digits in hyphenated 8-4-4-4-12 groups without
                    // braces, 36 characters in all.
                    strGUID = guid.ToString("D");
                }

                scope.SetScopeReturnValue(strGUID);
                return true;
            }
            catch (Exception exc)
            {
                // System exceptions propagate; any other is recorded and reported as false, with
                // strGUID possibly left empty.
                if (global::Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }

                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.GetGUID, exc);
                return false;
            }
        }

        [DispId(1610809369)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string MidEx([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Source, [In, Out] ref int Start, [In, Out] ref int Length)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.MidEx,
                Source);

            try
            {
                string result;
                // Null or empty Source yields an empty string without looking at Start or Length,
                // so no range error can arise for it.
                if (!string.IsNullOrEmpty(Source))
                {
                    // Start is 1-based and Length -1 means to the end: for "abcdef", Start 3 with
                    // Length -1 gives Substring(2), "cdef"; Start 2 with Length 3 gives
                    // Substring(1, 3), "bcd".
                    if (Length == -1)
                    {
                        result = Source.Substring(Start - 1);
                    }
                    else
                    {
                        // A Start below 1 or more than one past the end, or a Length that is
                        // negative or runs past the end, makes Substring throw
                        // ArgumentOutOfRangeException, which the catch below handles.
                        result = Source.Substring(Start - 1, Length);
                    }
                }
                else
                {
                    result = string.Empty;
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                // An exception not classified as a system exception is recorded and the caller
                // gets an empty string instead.
                if (global::Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }

                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.MidEx, exc);
                return string.Empty;
            }
        }

        [DispId(1610809376)]
        public int ShellSync([In, Out, MarshalAs(UnmanagedType.BStr)] ref string exeName)
        {
            using var scope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.LegacyCommunication,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ShellSync,
                exeName);

            try
            {
                // The server's integer result is returned as is, and the ref lets the server
                // rewrite exeName for the caller.
                int result = ComServerInstance.ShellSync(ref exeName);
                scope.SetScopeReturnValue(result);
                return result;
            }
            catch (Exception exc)
            {
                if (global::Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }

                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyToolsModule.ShellSync, exc);
                // 0 is returned after a recorded non-system failure.
                return 0;
            }
        }
    }
}
