/*
 * Adapts a COM automation client to mask-based document operations by keeping per-instance state
 * (active mask, index layout string, update mode) that callers set first and later calls read.
 * SetActSapMask, SetIndexMask and SetUpdateMode fill that state. ShowMultiIndexMaskEx and the four
 * document-action methods then snapshot it into a MultiIndexRequestData through
 * CreateMultiIndexRequestData and pass it to lazily resolved services. So the setters must run
 * before those calls, since a request holds only what the fields held at that moment. Most COM
 * methods rethrow system exceptions and turn any other failure into a false return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
using Microsoft.CSharp.RuntimeBinder;

namespace TorriRio
{
    /// <summary>
    /// Exposed to COM through a late-bound dispatch interface, so callers bind members by the
    /// DispId values declared below.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("8DE0AF19-DC9B-48E6-86E1-92E08632EE33")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CMask")]
    [DmsLegacyProgId("BelneZoLegacy.CMask")]
    public class CMaskClass : BaseCoClass, CMask, _CMask
    {
        /// <summary>
        /// Backing store for m_strUpdateMode. SetUpdateMode also writes it, through the property
        /// setter, and each request copies it as UpdateMode.
        /// </summary>
        private string _updateMode;
        /// <summary>
        /// Set by SetActSapMask and disposed and nulled by ClearActSapMask. While it is null,
        /// requests carry a null selection and zero counts.
        /// </summary>
        private IMask _actualSaperionMask;
        private CGlobalVars _globalVars;
        /// <summary>
        /// Written only by SetIndexMask and read only when a request is built.
        /// </summary>
        private string _indexMask;
        /// <summary>
        /// These two service fields start null and are filled on first use by the private
        /// properties near the end of the class.
        /// </summary>
        private IDmsMultiIndexDialogService _multiIndexDialogService;
        private IDmsDocumentActionService _dmsDocumentActionService;

        /// <summary>
        /// Construction does no setup of its own. It only opens and closes a recorder scope, so
        /// every field starts at its default.
        /// </summary>
        public CMaskClass()
        {
            using (DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMaskConstructor, "constructor"))
            {
            }
        }

        #region CMask Members

        /// <summary>
        /// Stores whatever the caller assigns. The selection count below does not read this value,
        /// because it builds its own CGlobalVarsClass.
        /// </summary>
        [DispId(0x40030007)]
        public CGlobalVars m_objBasicTools
        {
            [DispId(0x40030007)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                DmsRecorder.Record(Reasons.PropertyGet, OpCodes.LegacyMaskControlModule.CMask_m_objBasicTools, "getter");

                return _globalVars;
            }
            [DispId(0x40030007)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                DmsRecorder.Record(Reasons.PropertyGet, OpCodes.LegacyMaskControlModule.CMask_m_objBasicTools, "setter: {0}", value);

                _globalVars = value;
            }
        }

        /// <summary>
        /// Holds the update mode passed into every request. Each get and set is recorded, including
        /// the call SetUpdateMode makes through this property.
        /// </summary>
        [DispId(0x4003000A)]
        public string m_strUpdateMode
        {
            [DispId(0x4003000A)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                DmsRecorder.Record(Reasons.PropertyGet, OpCodes.LegacyMaskControlModule.CMask_m_strUpdateMode, "getter");

                return _updateMode;
            }

            [DispId(0x4003000A)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.PropertyGet, OpCodes.LegacyMaskControlModule.CMask_m_strUpdateMode, "setter: {0}", value);

                _updateMode = value;
            }
        }

        /// <summary>
        /// Converts the dispatch object with ToNative and stores it as the active mask. The scope
        /// text is the object's ToString or "&lt;null&gt;" when none is passed.
        /// </summary>
        [DispId(0x60030000)]
        public bool SetActSapMask([MarshalAs(UnmanagedType.IDispatch), In] object objActSapMask)
        {
            var returnValue = true;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_SetActSapMask, objActSapMask != null ? objActSapMask.ToString() : "<null>"))
            {
                try
                {
                    // The field is assigned only if ToNative returns. If it throws a non-system
                    // exception, the earlier mask stays active and the method returns false.
                    _actualSaperionMask = ToNative<IMask>(objActSapMask);
                }
                catch (Exception exc)
                {
                    // System exceptions propagate to the COM caller. Any other exception is
                    // recorded and turned into false, and the same split is used in every method
                    // below.
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_SetActSapMask, exc);
                    returnValue = false;
                }

                recorderScope.SetScopeReturnValue(returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Releases the active mask so later requests see no selection and zero document counts.
        /// </summary>
        [DispId(0x60030003)]
        public bool ClearActSapMask()
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_ClearActSapMask))
            {
                try
                {
                    // Disposes the mask before dropping the reference, so the instance must not be
                    // used elsewhere after this call. If Dispose throws a non-system exception,
                    // the field keeps its reference and false is returned.
                    if (_actualSaperionMask != null)
                    {
                        _actualSaperionMask.Dispose();
                    }
                    _actualSaperionMask = null;
                    returnValue = true;
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_ClearActSapMask, exc);
                    returnValue = false;
                }

                recorderScope.SetScopeReturnValue(returnValue);
            }

            return returnValue;
        }


        [DispId(0x60030004)]
        public bool ShowMultiIndexMask()
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_ShowMultiIndexMask))
            {
                try
                {
                    // Delegates to ComServerInstance and does not use this class's mask or index
                    // state. The scope receives a return value only when the call succeeds.
                    returnValue = ComServerInstance.ShowMultiIndexMask();
                    recorderScope.SetScopeReturnValue(returnValue);
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_ShowMultiIndexMask, exc);
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Like ShowMultiIndexMask, this forwards to ComServerInstance and reports false for any
        /// non-system failure.
        /// </summary>
        [DispId(0x60030005)]
        public bool GetIndexMaskChanges()
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_GetIndexMaskChanges))
            {
                try
                {
                    returnValue = ComServerInstance.GetIndexMaskChanges();
                    recorderScope.SetScopeReturnValue(returnValue);
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_GetIndexMaskChanges, exc);
                    returnValue = false;
                }
            }

            return returnValue;
        }

        [DispId(0x60030006)]
        public bool SetIndexMask([MarshalAs(UnmanagedType.BStr), In, Out] ref string strIndexMask)
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_SetIndexMask))
            {
                try
                {
                    // Only stores the string. The ref value is never written back, so the caller's
                    // variable is unchanged.
                    _indexMask = strIndexMask;

                    returnValue = true;
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_SetIndexMask, exc);
                    returnValue = false;
                }

                recorderScope.SetScopeReturnValue(returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Fills a dispatch slot without doing any work. A call only records an error entry, and
        /// the restricted flag keeps it out of normal type-library browsing.
        /// </summary>
        [DispId(0x60020006)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public void Missing13()
        {
            using (DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_Missing, "13"))
            {
                DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_Missing, "NO COM-method (13)!");
            }
        }

        [DispId(0x6003000B)]
        public bool IsHiddenField([MarshalAs(UnmanagedType.BStr), In, Out] ref string strIndexName)
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_IsHiddenField))
            {
                try
                {
                    // The index name is passed on by reference, so ComServerInstance may change
                    // the caller's string.
                    returnValue = ComServerInstance.IsHiddenField(ref strIndexName);
                    recorderScope.SetScopeReturnValue(returnValue);
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_IsHiddenField, exc);
                    returnValue = false;
                }
            }

            return returnValue;
        }

        [DispId(0x6003000C)]
        public bool SetUpdateMode([MarshalAs(UnmanagedType.BStr), In, Out] ref string strUpdateMode)
        {
            bool returnValue = true;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_SetUpdateMode))
            {
                try
                {
                    // Assigns through the property rather than the field, so the setter's
                    // recording runs as well.
                    m_strUpdateMode = strUpdateMode;
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_SetUpdateMode, exc);
                    returnValue = false;
                }

                recorderScope.SetScopeReturnValue(returnValue);
            }

            return returnValue;
        }

        [DispId(0x6003000F)]
        public bool ShowMultiIndexMaskEx([MarshalAs(UnmanagedType.BStr), In, Out] ref string archiveType)
        {
            bool returnValue;
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.COM, OpCodes.LegacyMaskControlModule.CMask_ShowMultiIndexMaskEx))
            {
                try
                {
                    // The request reflects the mask, index layout and update mode as they stand
                    // now. Later changes to them do not affect a dialog that is already open.
                    var multiIndexRequestData = CreateMultiIndexRequestData(archiveType);
                    returnValue = MultiIndexDialogService.ShowMultiIndexMask(multiIndexRequestData);
                }
                catch (Exception exc)
                {
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(OpCodes.LegacyMaskControlModule.CMask_ShowMultiIndexMaskEx, exc);
                    returnValue = false;
                }

                recorderScope.SetScopeReturnValue(returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// The four document-action methods below share one shape. Each builds a request and runs
        /// one DocumentActionContext for the given user, and they differ only in the context. None
        /// of them opens a recorder scope or records errors, so a non-system failure just returns
        /// false.
        /// </summary>
        public bool PurgeDocuments([MarshalAs(UnmanagedType.BStr), In, Out] ref string archiveType, [MarshalAs(UnmanagedType.I4), In, Out] ref int userId)
        {
            bool returnValue;
            try
            {
                var multiIndexRequestData = CreateMultiIndexRequestData(archiveType);
                // Runs the Purge context on the documents selected in the active mask.
                returnValue = DmsDocumentActionService.ComExecuteAction(multiIndexRequestData, userId, DocumentActionContext.Purge);
            }
            catch (Exception exc)
            {
                if (DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }
                returnValue = false;
            }
            return returnValue;
        }

        public bool MoveDocumentsToRecyclebin([MarshalAs(UnmanagedType.BStr), In, Out] ref string archiveType, [MarshalAs(UnmanagedType.I4), In, Out] ref int userId)
        {
            bool returnValue;
            try
            {
                var multiIndexRequestData = CreateMultiIndexRequestData(archiveType);
                // Runs the MoveToRecyclebin context.
                returnValue = DmsDocumentActionService.ComExecuteAction(multiIndexRequestData, userId, DocumentActionContext.MoveToRecyclebin);
            }
            catch (Exception exc)
            {
                if (DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }
                returnValue = false;
            }
            return returnValue;
        }

        public bool RestoreDocumentsFromRecyclebin([MarshalAs(UnmanagedType.BStr), In, Out] ref string archiveType, [MarshalAs(UnmanagedType.I4), In, Out] ref int userId)
        {
            bool returnValue;
            try
            {
                var multiIndexRequestData = CreateMultiIndexRequestData(archiveType);
                // Runs the RestoreFromRecyclebin context.
                returnValue = DmsDocumentActionService.ComExecuteAction(multiIndexRequestData, userId, DocumentActionContext.RestoreFromRecyclebin);
            }
            catch (Exception exc)
            {
                if (DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }
                returnValue = false;
            }
            return returnValue;
        }

        public bool ClearRecyclebin([MarshalAs(UnmanagedType.BStr), In, Out] ref string archiveType, [MarshalAs(UnmanagedType.I4), In, Out] ref int userId)
        {
            bool returnValue;
            try
            {
                var multiIndexRequestData = CreateMultiIndexRequestData(archiveType);
                // Runs the ClearRecyclebin context. The request still carries the current mask
                // selection and counts.
                returnValue = DmsDocumentActionService.ComExecuteAction(multiIndexRequestData, userId, DocumentActionContext.ClearRecyclebin);
            }
            catch (Exception exc)
            {
                if (DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }
                returnValue = false;
            }
            return returnValue;
        }

        #endregion

        private IDmsMultiIndexDialogService MultiIndexDialogService
        {
            get
            {
                // Returns the cached service when it is set. Otherwise
                // LazyInitializer.EnsureInitialized fills the field from DmsServiceProvider, and
                // the result is stored again. If the provider returns null, the next access asks
                // again.
                return _multiIndexDialogService ?? (_multiIndexDialogService = LazyInitializer.EnsureInitialized(ref _multiIndexDialogService, () =>
                {
                    return DmsServiceProvider.GetService<IDmsMultiIndexDialogService>();
                }));
            }
        }

        private IDmsDocumentActionService DmsDocumentActionService
        {
            get
            {
                // Same lazy resolution as the dialog service, for the service that carries out
                // purge and recycle-bin actions.
                return _dmsDocumentActionService ?? (_dmsDocumentActionService = LazyInitializer.EnsureInitialized(ref _dmsDocumentActionService, () =>
                {
                    return DmsServiceProvider.GetService<IDmsDocumentActionService>();
                }));
            }
        }

        private MultiIndexRequestData CreateMultiIndexRequestData(string archiveType)
        {
            // The counts are computed fresh on every call. For example, a mask whose cursor holds
            // 40 documents gives AllDocumentsCount 40, and SelectedDocumentsCount is whatever
            // F_Anzahldoc returns for the current selection string.
            var multiIndexRequestData = new MultiIndexRequestData
            {
                ArchiveName = archiveType,
                UpdateMode = m_strUpdateMode,
                Mask = _actualSaperionMask,
                IndexMask = _indexMask,
                SelectedDocuments = CopyMaskSelection(),
                SelectedDocumentsCount = GetCountOfSelectedDocuments(),
                AllDocumentsCount = GetCountOfAllDocuments()
            };

            return multiIndexRequestData;
        }

        /// <summary>
        /// Returns null when no mask is active. Otherwise it returns the mask's Selected string,
        /// rebuilt through a StringBuilder as a separate string instance.
        /// </summary>
        private string CopyMaskSelection()
        {
            string selection = null;
            if (_actualSaperionMask != null)
            {
                // StringBuilder treats a null Selected as empty text. An active mask with no
                // selection therefore yields an empty string rather than null.
                selection = new StringBuilder(_actualSaperionMask.Selected).ToString();
            }
            return selection;
        }

        private int GetCountOfAllDocuments()
        {
            int count = 0;
            // Both the mask and its cursor must exist. An active mask with a null Cursor gives 0,
            // and one whose cursor reports Count 25 gives 25.
            if (_actualSaperionMask != null && _actualSaperionMask.Cursor != null)
            {
                count = _actualSaperionMask.Cursor.Count;
            }
            return count;
        }

        private int GetCountOfSelectedDocuments()
        {
            int count = 0;
            // A fresh CGlobalVarsClass is created on every call, even when no mask is active and
            // the instance goes unused.
            CGlobalVars gVar = new CGlobalVarsClass();
            if (_actualSaperionMask != null)
            {
                string selected = _actualSaperionMask.Selected;
                // Selected is copied into a local because F_Anzahldoc takes its argument by
                // reference. Any change it makes stays in the local and does not reach the mask.
                count = gVar.F_Anzahldoc(ref selected);
            }
            return count;
        }
    }
}
