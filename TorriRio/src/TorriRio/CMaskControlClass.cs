/*
 * Wraps the legacy mask-control COM server in an object that COM clients can create. The two
 * object properties and some calls are forwarded to ComServerInstance, while the per-control check
 * and the save-time check run through services resolved from DmsServiceProvider. A control check
 * runs in a fixed order: it stops early if the mask is not initialized, then runs field control,
 * then the Erlediger semantic, then state synchronization, whose result is returned. Every public
 * entry opens a recorder scope. Most entries record failures other than system exceptions and
 * return false instead of passing them to the COM caller.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Presentation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Presentation;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace TorriRio
{
    /// <summary>
    /// The Guid and ProgId fix the COM identity that clients bind to, so changing either breaks
    /// existing registrations. AutoDispatch exposes only a late-bound IDispatch class interface, so
    /// callers reach members through the DispId values below.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("870446FD-6EC5-49EC-8A07-9E0E0D0AC5F6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CMaskControl")]
    [DmsLegacyProgId("DvBStdDMSBLegacy.CMaskControl")]
    public class CMaskControlClass : BaseCoClass, CMaskControl, _CMaskControl
    {
        /// <summary>
        /// Cached services, filled on first use by MaskHandler and MaskControlService; null means
        /// they are not resolved yet.
        /// </summary>
        private IDmsMaskHandler _maskHandler = null;
        private IMaskControl _maskControl = null;

        /// <summary>
        /// Local copy of the object handed to the server; the setter updates this copy and the
        /// server together.
        /// </summary>
        private CGlobalVars _m_objBasicTools;

        private CFormatter _m_objFormatter;

        #region Constructor
        public CMaskControlClass()
        {
            // The scope is opened and disposed at once, so construction leaves only a recorder
            // entry and touches no server or service.
            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.CMaskControlConstructor, "constructor"))
            {
            }
        }
        #endregion Constructor

        #region Public methods
        [DispId(1073938433)]
        public CGlobalVars m_objBasicTools
        {
            [DispId(1073938433)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                DmsRecorder.Record(Reasons.CodeDebugging, OpCodes.LegacyMaskControlModule.m_objBasicTools, "getter");

                if (_m_objBasicTools is not null)
                {
                    var value = ComServerInstance.m_objBasicTools;
                    _m_objBasicTools = FromNativeInterface<CGlobalVars>(value, ref _m_objBasicTools);
                }

                return _m_objBasicTools;
            }
            [DispId(1073938433)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                // The value is recorded first. The local field is set next, and only then is the
                // server given AsNativeInterface of the same value.
                DmsRecorder.Record(Reasons.CodeDebugging, OpCodes.LegacyMaskControlModule.m_objBasicTools, "setter: {0}", value);

                _m_objBasicTools = SetBackingField(value, ref _m_objBasicTools);
                ComServerInstance.m_objBasicTools = AsNativeInterface(value);
            }
        }

        [DispId(1073938441)]
        public CFormatter m_objFormatter
        {
            [DispId(1073938441)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                DmsRecorder.Record(Reasons.CodeDebugging, OpCodes.LegacyMaskControlModule.m_objFormatter, "getter");

                if (_m_objFormatter is not null)
                {
                    var value = ComServerInstance.m_objFormatter;
                    _m_objFormatter = FromNativeInterface<CFormatter>(value, ref _m_objFormatter);
                }

                return _m_objFormatter;
            }
            [DispId(1073938441)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                // Same order as the m_objBasicTools setter: record, then local field, then server.
                DmsRecorder.Record(Reasons.CodeDebugging, OpCodes.LegacyMaskControlModule.m_objFormatter, "setter: {0}", value);

                _m_objFormatter = SetBackingField(value, ref _m_objFormatter);
                ComServerInstance.m_objFormatter = AsNativeInterface(value);
            }
        }

        /// <summary>
        /// Restricted and marked PreserveSig, this member only holds its DispId in the dispatch
        /// interface; calling it writes an error entry and does nothing else.
        /// </summary>
        [DispId(1610743809)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public void Missing8()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.Missing, "8"))
            {
                DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.Missing, "NO COM-method! (8)");
            }
        }

        [DispId(1610809344)]
        public bool SetActSapMask([In] [MarshalAs(UnmanagedType.IDispatch)] object objActSapMask)
        {
            bool result = false;

            // A null mask is logged as <null>, so building the scope text never calls ToString on
            // null.
            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.SetActSapMask, objActSapMask?.ToString() ?? "<null>"))
            {
                try
                {
                    result = ComServerInstance.SetActSapMask(objActSapMask);
                    scope.SetScopeReturnValue(result);
                }
                catch (Exception e)
                {
                    // System exceptions, as judged by DmsExceptionHelper, reach the caller. Any
                    // other failure is recorded, and the method returns its initial false.
                    if (DmsExceptionHelper.IsSystemException(e))
                        throw;

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.SetActSapMask, e);
                }
            }

            return result;
        }

        [DispId(1610809347)]
        public bool MaskControl([In] [MarshalAs(UnmanagedType.IDispatch)] object objActSapMask, [In] int lActControlNr)
        {
            bool result;

            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.MaskControl, objActSapMask?.ToString() ?? "<null>"))
            {
                try
                {
                    // The control is identified by the handle MaskControlService derives from the
                    // mask and control number. If the handler reports that mask as not
                    // initialized, the method returns true at once, skips all three steps and
                    // never sets the scope return value.
                    bool isMaskControlInitialized = MaskHandler.IsMaskInitialized(MaskControlService.GetControlHwndFromId(objActSapMask, lActControlNr));
                    if (!isMaskControlInitialized)
                    {
                        return true;
                    }

                    // The steps run in this order: field control, then the Erlediger semantic,
                    // then synchronization. Only the synchronization result becomes the return
                    // value.
                    ExecuteMaskControl(objActSapMask, lActControlNr);

                    HandleErledigerTopic(objActSapMask, lActControlNr);

                    result = SynchronizeStateObject(objActSapMask, lActControlNr);
                    scope.SetScopeReturnValue(result);
                }
                catch (Exception e)
                {
                    if (DmsExceptionHelper.IsSystemException(e))
                        throw;

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.MaskControl, e);
                    // A non-system failure in any of the three steps, including the handle lookup,
                    // yields false.
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when no IMaskSynchronizerService is registered, so MaskControl then
        /// reports false even if the earlier steps ran.
        /// </summary>
        private bool SynchronizeStateObject(object objActSapMask, int lActControlNr)
        {
            bool result = false;

            var service = DmsServiceProvider.GetService<IMaskSynchronizerService>();
            if(service  is not null)
            {
                result = service.SynchronizeMaskState(objActSapMask, lActControlNr);
            }

            return result;
        }

        [DispId(1610809351)]
        public bool Clear_m_MaskControlValue()
        {
            bool result;

            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.Clear_m_MaskControlValue))
            {
                try
                {
                    result = ComServerInstance.Clear_m_MaskControlValue();
                    scope.SetScopeReturnValue(result);
                }
                catch (Exception e)
                {
                    // Unlike the other forwarders, this one records and rethrows every exception
                    // to the COM caller, including non-system ones.
                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.Clear_m_MaskControlValue, e);
                    throw;
                }
            }

            return result;
        }

        [DispId(1610743815)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public void Missing14()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.Missing, "14"))
            {
                DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.Missing, "NO COM-method (14)!");
            }
        }

        [DispId(1610809381)]
        public bool CheckBETREFF([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object objActSapMask)
        {
            bool result;

            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.CheckBETREFF))
            {
                try
                {
                    // The mask arrives by reference but is never replaced, so the caller gets back
                    // the object it passed in.
                    result = HandleFormatRuleOnSave(objActSapMask);
                    scope.SetScopeReturnValue(result);
                }
                catch (Exception e)
                {
                    if (DmsExceptionHelper.IsSystemException(e))
                        throw;

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CheckBETREFF, e);
                    result = false;
                }
            }

            return result;
        }

        private bool HandleFormatRuleOnSave(object objActSapMask)
        {
            bool retVal = true;

            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.CheckBETREFF))
            {
                // The service is looked up by the name FormatRule_MaskSemantic. When it is
                // missing, a warning is recorded and false is returned; otherwise the result is
                // always true, because the outcome of Execute is not inspected.
                var maskSemanticService = DmsServiceProvider.GetService<IMaskSemanticBase>("FormatRule_MaskSemantic");
                if (maskSemanticService is not null)
                {
                    // The late-bound mask is converted to IMask with ToNative before the semantic
                    // runs with the key WI_BEZ.
                    IMask objMask = ToNative<IMask>(objActSapMask);
                    maskSemanticService.Execute("WI_BEZ", objMask);
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.DotNet, OpCodes.LegacyMaskControlModule.CheckBETREFF, null,
                        "Service to execute the Formatrule on Closing could not be retrieved!");

                    return false;
                }
            }

            return retVal;
        }

        #endregion Public methods

        #region private properties

        private IDmsMaskHandler MaskHandler
        {
            get
            {
                if (_maskHandler is null)
                {
                    // LazyInitializer.EnsureInitialized stores the service only while the field is
                    // still null, so concurrent first calls end up sharing one instance. If the
                    // provider returns null, EnsureInitialized throws InvalidOperationException
                    // instead of caching null.
                    _maskHandler = LazyInitializer.EnsureInitialized(ref _maskHandler,
                        () => DmsServiceProvider.GetService<IDmsMaskHandler>());
                }

                return _maskHandler;
            }
        }
        /// <summary>
        /// Same lazy pattern as MaskHandler; MaskControl uses this service to turn a control number
        /// into the handle it passes to the handler.
        /// </summary>
        private IMaskControl MaskControlService
        {
            get
            {
                if (_maskControl is null)
                {
                    _maskControl = LazyInitializer.EnsureInitialized(ref _maskControl,
                        () => DmsServiceProvider.GetService<IMaskControl>());
                }

                return _maskControl;
            }
        }

        #endregion private properties

        #region private methods

        private bool HandleErledigerTopic(object objActSapMask, int lActControlNr)
        {
            var retVal = true;

            using (var scope = DmsRecorder.RecordScope(Reasons.DotNet, OpCodes.LegacyMaskControlModule.HandleErledigerTopic))
            {
                // A missing IMaskSemanticErlediger is only recorded as a warning and gives false.
                // The semantic itself receives the raw late-bound mask and the control number.
                var maskSemanticService = DmsServiceProvider.GetService<IMaskSemanticErlediger>();
                if (maskSemanticService is not null)
                {
                    maskSemanticService.PerformErledigerSemantic(objActSapMask, lActControlNr);
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.DotNet, OpCodes.LegacyMaskControlModule.HandleErledigerTopic, null,
                        "Erlediger-semantic NOT retrieved!");

                    retVal = false;
                }
            }

            return retVal;
        }

        private bool ExecuteMaskControl(object objActSapMask, int lActControlNr)
        {
            var retVal = true;

            // Resolves IMaskControl from the provider on every call rather than reading the cached
            // MaskControlService. Without a registered service nothing runs and false is returned.
            var maskControlService = DmsServiceProvider.GetService<IMaskControl>();
            if (maskControlService is not null)
            {
                maskControlService.Execute(objActSapMask, lActControlNr);
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        #endregion private methods
    }
}
