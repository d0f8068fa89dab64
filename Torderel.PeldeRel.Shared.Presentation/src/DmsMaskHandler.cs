/*
 * Prepares a native input form for use when one of its controls reports in: Init takes the form's
 * COM object and a control handle, subclasses the control's parent window, resolves the form's
 * top-level popup window, records that window as initialized and creates its state object. It then
 * makes the form modal for the calling process and runs three value-initialization strategies in a
 * fixed order. Top-level lookup tries the parent chain, then the window title, then the foreground
 * window. Three lazily created collections hold the shared state: subclass wrappers keyed by
 * container handle, initialized top-level handles, and the ordered strategy list.
 */
namespace Torderel.PeldeRel.Shared.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Presentation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Der Handler kümmert sich um die Erstellung der eigenen Maske
    /// </summary>
    [DmsService(typeof(IDmsMaskHandler))]
    public sealed class DmsMaskHandler : IDmsMaskHandler
    {
        #region Members

        /// <summary>
        /// Subclass wrappers keyed by the container handle that SubclassNativeMask hooked, which is
        /// the parent of the control passed to Init and not necessarily the top-level window.
        /// </summary>
        private IDictionary<IntPtr, DmsNativeMaskWindow> _nativeMaskWindows;
        /// <summary>
        /// Ordered list of strategy runners that PerformMaskInitialization calls one after another
        /// with the mask and control handle.
        /// </summary>
        private IEnumerable<Action<object, int>> _initializationActions;
        /// <summary>
        /// Set of initialized top-level handles; only the keys matter, and the stored value is
        /// always the marker "INIT".
        /// </summary>
        private IDictionary<IntPtr, string> _initializationContainer;

        #endregion

        #region Properties

        /// <summary>
        /// Dictionary zur Aufnahme der HWND der Fenster, die die Masken enthalten,
        /// mit den entsprechenden Instanzen der <see cref="DmsNativeMaskWindow"/>-Klasse.
        /// <see cref="DmsNativeMaskWindow"/>
        /// </summary>
        private IDictionary<IntPtr, DmsNativeMaskWindow> NativeWindows
        {
            get
            {
                // Created on first access without LazyInitializer, unlike the two collections
                // below.
                if (_nativeMaskWindows == null)
                {
                    _nativeMaskWindows = new Dictionary<IntPtr, DmsNativeMaskWindow>();
                }

                return _nativeMaskWindows;
            }
        }

        private IDictionary<IntPtr, string> InitializationContainer
        { 
            get
            {
                if (_initializationContainer == null)
                {
                    // EnsureInitialized stores exactly one instance even if two threads race here,
                    // though the factory may run more than once; the dictionary itself is later
                    // read and written without any lock.
                    _initializationContainer = LazyInitializer.EnsureInitialized(
                        ref _initializationContainer, () =>
                        {
                            return new Dictionary<IntPtr, string>();
                        });
                }

                return _initializationContainer;
            }
        }

        private IEnumerable<Action<object, int>> InitializationActions
        {
            get
            {
                if (_initializationActions == null)
                {
                    _initializationActions = LazyInitializer.EnsureInitialized(
                        ref _initializationActions, () =>
                        {
                            // List order is run order: external information first, then
                            // responsible-employee data, then filling of missing values, so a
                            // later strategy sees what the earlier ones wrote into the mask.
                            return new List<Action<object, int>>
                                    {
                                        InitializeMaskWithExternalInformation,
                                        InitializeResponsibleEmployeeSemantik,
                                        InitializeMaskCorrection
                                    };
                        });
                }

                return _initializationActions;
            }
        }

        #endregion

        #region ctor

        #endregion

        #region Methods

        /// <summary>
        /// Initialisiert die DmsNativeMask, mit der auf das on-focus-Ereignis reagiert wird,
        /// damit ein PopUp-Window (z.B. CalendarPopup) wieder im Vordergrund erscheint
        /// <seealso cref="DmsNativeMaskWindow"/>
        /// </summary>
        /// <param name="saperionMask">die COM-Instanz der Saperion-Maske</param>
        /// <param name="hwndChildControl">das Control-HWND, von dem aus das Ereignis ausgeht und
        /// ggf der Parent ermittelt werden kann</param>
        /// <param name="windowTitle">der für das Toplevel-Window zutreffende Fenster-Titel der Maske</param>
        public void Init(object saperionMask, int hwndChildControl, string windowTitle)
        {
            // X08 and X8 both pad the handle to eight hex digits, e.g. 6699 is logged as 00001A2B.
            using (IRecorderScope recorder = DmsRecorder.RecordScope(
                Reasons.UserInteraction, OpCodes.MaskHandlingModule.MaskHandlerInit, "{0:X08} | {1}", hwndChildControl, windowTitle))
            {
                // Everything inside the try is logged on failure and not rethrown, so Init never
                // passes an exception back to the caller of the form.
                try
                {
                    // The direct parent of the control is hooked here even when the top-level
                    // lookup below fails; a zero control handle yields zero and skips subclassing.
                    IntPtr container = GetContainerWindow(new IntPtr(hwndChildControl));
                    if (container != IntPtr.Zero)
                    {
                        // Calling Init twice for controls with the same parent hits the
                        // duplicate-key case inside SubclassNativeMask, which is logged there and
                        // does not stop Init.
                        SubclassNativeMask(container);
                    }

                    // Passing the title lets the second lookup stage search by caption when the
                    // parent chain contains no popup window.
                    IntPtr hwndSaperionMask = GetTopLevelWindow(hwndChildControl, windowTitle);
                    if (hwndSaperionMask != IntPtr.Zero)
                    {
                        // Registering the handle comes first so IsMaskInitialized reports true
                        // even if the state or modality steps below throw.
                        TrackMaskAsInitialized(hwndSaperionMask);
                        InitializeMaskStateObject(hwndSaperionMask, saperionMask);
                        
                        // Must run before PerformMaskInitialization, which deletes the context
                        // container this step reads. With a null mask it throws
                        // ArgumentNullException from GetContextContainer; Init's catch logs it and
                        // the strategies below are then skipped.
                        SetDmsDialogModality(hwndSaperionMask, saperionMask);
                    }
                    else
                    {
                        recorder.RecordInformation(
                            "TOP-LEVEL-window NOT found! ({0:X8} | {1})", hwndChildControl, windowTitle);
                    }

                    // Runs whether or not a top-level window was found, because the strategies
                    // work on the mask object and the control handle, not on the top-level handle.
                    PerformMaskInitialization(saperionMask, hwndChildControl);
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.MaskHandlingModule.MaskHandlerInit, ex);
                }
            }
        }

        /// <summary>
        /// Ermittelt ausgehend vom Control-HWND das Top-Level-Window
        /// </summary>
        /// <param name="hwndChildControl">das Handle zu einem der Controls in der Maske</param>
        /// <param name="windowTitle">Titel der geöffneten Maske; ggf. von der aufrufenden Applikation mitgegeben</param>
        /// <returns>HWND des zugehörigen Top-Level-Windows; IntPtr.Zero für ungültiges Handle</returns>
        public IntPtr GetViaChildControl(int hwndChildControl, string windowTitle)
        {
            var hwndMask = IntPtr.Zero;

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(
                Reasons.Verification, OpCodes.MaskHandlingModule.GetViaChildControl, "{0:X8} | {1}", hwndChildControl, windowTitle))
            {
                // windowTitle plays no part in this lookup and is used only in the log scope; only
                // the parent chain is searched.
                IntPtr hwndMaskViaHierarchy = TraverseWindowsHierarchyToTopLevel(new IntPtr(hwndChildControl));
                if (hwndMaskViaHierarchy != IntPtr.Zero)
                {
                    hwndMask = hwndMaskViaHierarchy;
                }
                else
                {
                    recorderScope.RecordInformation("NO top-level-window!");
                }

                // The result is logged as eight hex digits; zero means no popup ancestor was
                // found.
                recorderScope.SetScopeReturnValue(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:X8}", hwndMask));
            }

            return hwndMask;
        }

        /// <summary>
        /// Prüft, ob bereits eine Saperion-Maske initialisiert wurde und
        /// damit eine Instanz des Positionierungshandlers existiert
        /// </summary>
        /// <param name="hwndChildControl">Handle zu einem Control der Maske</param>
        /// <returns><value>true</value> für bereits existierende Maske; ansonsten <value>false</value></returns>
        public bool IsMaskInitialized(int hwndChildControl)
        {
            bool result = false;

            // Zero and negative handles are rejected before any window lookup and give false.
            if (hwndChildControl > 0)
            {
                // A null title means the title stage finds nothing, so if the parent chain fails
                // the foreground window is used instead.
                IntPtr hwndSaperionMask = GetTopLevelWindow(hwndChildControl, null);
                // A zero result from the lookup is never a key, since TrackMaskAsInitialized
                // refuses zero, so an unresolvable control gives false.
                result = InitializationContainer.ContainsKey(hwndSaperionMask);

                DmsRecorder.Record(
                    Reasons.Verification, OpCodes.MaskHandlingModule.IsMaskInitialized, "mask-init = {0}", result);
            }
            else
            {
                DmsRecorder.RecordError(
                    OpCodes.MaskHandlingModule.IsMaskInitialized, "NO valid control-HWND");
            }

            return result;
        }

        /// <summary>
        /// Entfernt die Referenz zu der DmsNativeMaskWindow-Instanz
        /// </summary>
        /// <param name="hwnd">HWND-Handle des für das <see cref="DmsNativeMaskWindow"/>-Objekt</param>
        internal void RemoveNativeMaskWindow(IntPtr hwnd)
        {
            // The key is the container handle stored by SubclassNativeMask; unknown handles are
            // ignored.
            if (NativeWindows.ContainsKey(hwnd))
            {
                NativeWindows.Remove(hwnd);
                // The mask state and the initialized-handle entry are removed by resolving the
                // popup window of this handle again, because the state was created under the
                // top-level handle and not under the container handle.
                this.RemoveMaskStateObject(hwnd);
            }
        }

        /// <summary>
        /// Entfernt die Modalität des Elternfensters, das auch ein Dialog sein kann
        /// </summary>
        /// <param name="hwndControl">Control, das auf der Dialog enthalten ist</param>
        internal void ResetModalityOfParentDialog(IntPtr hwndControl)
        {
            try
            {
                // The handle itself is used when it is a popup window, otherwise its popup
                // ancestor. On a 64-bit process ToInt32 throws OverflowException for a handle
                // outside the Int32 range; that exception ends in the catch below.
                IntPtr topLevelWindow = CheckWindowStyle(hwndControl, (uint)WindowStyleFlags.WS_POPUP)
                    ? hwndControl
                    : GetViaChildControl(hwndControl.ToInt32(), null);
                if (topLevelWindow != IntPtr.Zero)
                {
                    DmsUiHelperService.ResetSetModal(topLevelWindow);
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.MaskHandlingModule.ResetModalityOfParentDialog, ex);

                // Only exceptions classed as system exceptions are rethrown; all others are logged
                // and swallowed.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Ermittelt das Handle auf das Toplevel-Window - ggf. anhand des übergebenen Titles
        /// </summary>
        /// <param name="hwndChildControl">Ein Control auf der Maske</param>
        /// <param name="windowTitle">Titel des Top-Level-Windows</param>
        /// <returns>Handle auf das Top-Level-Window; <code>IntPtr.Zero</code> im Fehlerfall</returns>
        private IntPtr GetTopLevelWindow(int hwndChildControl, string windowTitle)
        {
            IntPtr hwndSaperionMask;
            using (DmsRecorder.RecordScope(
                Reasons.UserInteraction, OpCodes.MaskHandlingModule.GetTopLevelWindow, "{0:X8} | {1}", hwndChildControl, windowTitle))
            {
                // Three stages, each tried only if the one before returned zero; every stage
                // requires WS_POPUP, so a non-popup window is never returned.
                hwndSaperionMask = this.GetViaChildControl(hwndChildControl, windowTitle);

                if (hwndSaperionMask == IntPtr.Zero)
                {
                    // Returns zero at once for a null or empty title.
                    hwndSaperionMask = this.GetViaWindowTitle(windowTitle);
                }

                if (hwndSaperionMask == IntPtr.Zero)
                {
                    // Last resort: the current foreground window is taken if it is a popup, with
                    // no check that it contains the given control.
                    hwndSaperionMask = this.GetViaForegroundWindow();
                }
            }

            return hwndSaperionMask;
        }

        private IntPtr GetViaForegroundWindow()
        {
            IntPtr hwndSaperionMask = IntPtr.Zero;

            try
            {
                // Zero here means no window has the foreground, for example while activation is
                // switching between windows.
                IntPtr hwndForeground = WinApi.GetForegroundWindow();
                if (hwndForeground != IntPtr.Zero)
                {
                    if (CheckWindowStyle(hwndForeground, (uint)WindowStyleFlags.WS_POPUP))
                    {
                        hwndSaperionMask = hwndForeground;

                        DmsRecorder.Record(Reasons.Verification, OpCodes.MaskHandlingModule.GetViaForegroundWindow, "WS_POPUP found!");
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(
                            Reasons.Verification, OpCodes.MaskHandlingModule.GetViaForegroundWindow, null, "foreground-window NOT WS_POPUP");
                    }
                }
                else
                {
                    DmsRecorder.RecordWarning(
                        Reasons.Verification, OpCodes.MaskHandlingModule.GetViaForegroundWindow, null, "NO foreground-window");
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the foreground window or its style is logged and gives
                // zero.
                DmsRecorder.RecordError(OpCodes.MaskHandlingModule.GetViaForegroundWindow, ex);
            }

            return hwndSaperionMask;
        }

        /// <summary>
        /// Prüft, ob das gefundene Top-Level-Window das gewünschte Style aufweist
        /// </summary>
        /// <param name="hwnd">HWND zum Fenster, das geprüft werden soll</param>
        /// <param name="windowStyleToCheck">Liste mit Fenster-Styles, die gesetzt werden müssen</param>
        /// <returns><value>true</value> für zutreffend; ansonsten <value>false</value></returns>
        private bool CheckWindowStyle(IntPtr hwnd, uint windowStyleToCheck)
        {
            bool result = false;

            // A zero handle or an empty style mask always gives false without calling the native
            // API.
            if ((hwnd != IntPtr.Zero) && (windowStyleToCheck != 0))
            {
                // The style bits are read as unsigned so the high bit used by WS_POPUP compares
                // correctly.
                uint style = WinApi.GetWindowLong(hwnd, (int)WindowLongSetting.GWL_STYLE);

                // ReSharper disable once MergeIntoLogicalPattern
                if (style != 0)
                {
                    // All requested bits must be present: checking WS_POPUP against a style of
                    // WS_POPUP plus WS_CAPTION succeeds, while a style of WS_CHILD alone fails.
                    if ((style & windowStyleToCheck) == windowStyleToCheck)
                    {
                        result = true;
                        DmsRecorder.RecordInformation(Reasons.Verification, OpCodes.MaskHandlingModule.CheckWindowStyle, "SUCCESS: window-style set!");
                    }
                    else
                    {
                        DmsRecorder.RecordInformation(Reasons.Verification, OpCodes.MaskHandlingModule.CheckWindowStyle, "FAIL: window-style NOT set!");
                    }
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.Verification, OpCodes.MaskHandlingModule.CheckWindowStyle, null, "NO window-styles");
                }
            }

            return result;
        }

        /// <summary>
        /// ruft rekursiv die ElternWindows auf, bis ein Window gefunden wird,
        /// das auch gesetzte Fensterstyles hat
        /// </summary>
        /// <param name="hwndChildControl">das Handle des Control auf der Maske</param>
        /// <returns>das Handle auf das Saperion-Mask-Window</returns>
        private IntPtr TraverseWindowsHierarchyToTopLevel(IntPtr hwndChildControl)
        {
            IntPtr hwndSaperionMask = IntPtr.Zero;

            // Recursion goes one level per ancestor and returns the nearest popup ancestor, e.g.
            // control, then panel without WS_POPUP, then dialog with WS_POPUP gives the dialog.
            if (hwndChildControl != IntPtr.Zero)
            {
                IntPtr hwndParent;
                hwndParent = WinApi.GetParent(hwndChildControl);
                // A parent equal to the window itself is treated like having no parent, which ends
                // the recursion instead of looping.
                if ((hwndParent != IntPtr.Zero) && (hwndParent != hwndChildControl))
                {
                    // The first popup ancestor ends the walk, so windows further up are never
                    // examined.
                    if (CheckWindowStyle(hwndParent, (uint)WindowStyleFlags.WS_POPUP))
                    {
                        hwndSaperionMask = hwndParent;
                    }
                    else
                    {
                        hwndSaperionMask = TraverseWindowsHierarchyToTopLevel(hwndParent);
                    }
                }
                else
                {
                    // The starting window is itself checked only once no parent is left, so a
                    // popup control whose parent exists is skipped in favour of its ancestors.
                    if (CheckWindowStyle(hwndChildControl, (uint)WindowStyleFlags.WS_POPUP))
                    {
                        hwndSaperionMask = hwndChildControl;
                    }
                    else
                    {
                        hwndSaperionMask = IntPtr.Zero;
                    }
                }
            }

            return hwndSaperionMask;
        }

        private IntPtr GetViaWindowTitle(string windowTitle)
        {
            IntPtr hwndSaperionMask = IntPtr.Zero;
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.GetViaWindowTitle, windowTitle))
            {
                if (!String.IsNullOrEmpty(windowTitle))
                {
                    // The search is by exact title with any window class, and the first matching
                    // top-level window found is used; two windows with the same title cannot be
                    // told apart.
                    IntPtr hwndFromWindowTitle = WinApi.FindWindow(null, windowTitle);
                    if (hwndFromWindowTitle != IntPtr.Zero)
                    {
                        // A window found by title is still rejected unless it has WS_POPUP,
                        // matching the other two stages.
                        if (CheckWindowStyle(hwndFromWindowTitle, (uint)WindowStyleFlags.WS_POPUP))
                        {
                            hwndSaperionMask = hwndFromWindowTitle;
                            recorder.RecordInformation("FOUND via title!");
                        }
                        else
                        {
                            recorder.RecordInformation("NO WS_POPUP set!");
                        }
                    }
                    else
                    {
                        recorder.RecordInformation("window NOT FOUND (via title)!");
                    }
                }

                recorder.SetScopeReturnValue(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:X8}", hwndSaperionMask));
            }

            return hwndSaperionMask;
        }

        private void SubclassNativeMask(IntPtr topLevelHwnd)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.UserInteraction, OpCodes.MaskHandlingModule.SubclassNativeMask, "{0:X8}", topLevelHwnd))
            {
                try
                {
                    // A container that is already hooked keeps its first wrapper; no second
                    // wrapper is attached to it.
                    if (NativeWindows.ContainsKey(topLevelHwnd))
                    {
                        recorder.RecordInformation("container ALREADY subclassed!");
                        return;
                    }

                    // The wrapper gets this handler so it can reach RemoveNativeMaskWindow later.
                    var nativeMask = new DmsNativeMaskWindow(this);
                    // The wrapper is attached to the native window before being stored, so a
                    // failed attach leaves no dictionary entry.
                    nativeMask.AssignHandle(topLevelHwnd);

                    // Handles already present were skipped above, so the first stored wrapper
                    // stays in the dictionary.
                    NativeWindows.Add(topLevelHwnd, nativeMask);
                    recorder.RecordInformation("subclass done...");
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.MaskHandlingModule.SubclassNativeMask, ex);
                }
            }
        }

        /// <summary>
        /// Ermittelt das übergeordnete Window
        /// </summary>
        /// <param name="hwndChildControl">Control der Maske, von dem das Parent ermittelt werden soll</param>
        /// <returns>HWND des Parent-Windows</returns>
        private IntPtr GetContainerWindow(IntPtr hwndChildControl)
        {
            IntPtr result = IntPtr.Zero;
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.GetContainerWindow, "{0:X8}", hwndChildControl))
            {
                if (hwndChildControl != IntPtr.Zero)
                {
                    // No style check here: the result is simply the immediate parent, which may be
                    // an inner panel rather than the form window.
                    result = WinApi.GetParent(hwndChildControl);
                }
                else
                {
                    recorder.RecordInformation("passed hwndChildControl is <null>!");
                }

                recorder.SetScopeReturnValue(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:X8}", result));
            }

            return result;
        }

        private void InitializeMaskStateObject(IntPtr topLevelHwnd, object saperionMask)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.InitializeMaskStateObject, "{0:X8}", topLevelHwnd))
            {
                // Both steps depend on this service; without it no state is created and the mask
                // is not read into one.
                var maskStateHandler = DmsServiceProvider.GetService<IDmsMaskStateHandler>();
                if (maskStateHandler != null)
                {
                    // The state is created empty under the top-level handle first, so that the
                    // initializer service below can fill it from the mask.
                    maskStateHandler.CreateMaskState(topLevelHwnd);
                    this.InitializeMaskStateObjectFromMask(topLevelHwnd, saperionMask);
                }
                else
                {
                    recorder.RecordInformation("mask-state-handler is <null>!");
                }
            }
        }

        private void InitializeMaskStateObjectFromMask(IntPtr topLevelHwnd, object saperionMask)
        {
            // The handle is logged in decimal here, unlike the hex used by the other scopes.
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.InitializeMaskStateObjectFromMask, "{0} | {1}", topLevelHwnd.ToInt32(), (saperionMask != null) ? saperionMask.ToString() : "<null>"))
            {
                var maskInitializeService = DmsServiceProvider.GetService<IDmsMaskInitializerService>();
                if (maskInitializeService != null)
                {
                    // Note the swapped argument order compared with this method: mask first,
                    // handle second.
                    maskInitializeService.InitializeMaskStateObject(saperionMask, topLevelHwnd);
                    recorder.RecordInformation("mask-state-object INITIALIZED!");
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.UserInteraction, OpCodes.MaskHandlingModule.InitializeMaskStateObjectFromMask, null, "mask-initializer-service is <null>!");
                }
            }
        }

        private void InitializeMaskCorrection(object saperionMask, int hwndChildControl)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(
                Reasons.Verification, OpCodes.MaskHandlingModule.InitializeMaskCorrection, "{0} | {1}", 
                (saperionMask != null) ? "Mask OK" : "<null>", hwndChildControl > 0 ? hwndChildControl.ToString(System.Globalization.CultureInfo.CurrentCulture) : "invalid"))
            {
                try
                {
                    // The strategy is looked up by its registration name; a missing registration
                    // is logged and the run continues.
                    var strategie = DmsServiceProvider.GetService<IDmsMaskInitializationStrategy>("InitializeMissingValues");
                    if (strategie != null)
                    {
                        strategie.Execute(saperionMask, hwndChildControl);
                    }
                    else
                    {
                        recorder.RecordInformation("ERROR: could NOT get strategy '{0}'!", "InitializeMissingValues");
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, so PerformMaskInitialization moves on to
                    // the next step.
                    DmsRecorder.RecordError(OpCodes.MaskHandlingModule.InitializeMaskCorrection, ex);
                }
            }
        }

        private void RemoveMaskStateObject(IntPtr hwndControl)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.InitializeMaskStateObject, "Control: {0:X8}", hwndControl))
            {
                // Uses the given handle when it is itself a popup window, otherwise resolves the
                // popup ancestor; on a 64-bit process a handle beyond Int32 range makes ToInt32
                // throw, and this method has no catch for that. A zero result is still passed on
                // to RemoveMaskState.
                IntPtr topLevelHwnd = CheckWindowStyle(hwndControl, (uint)WindowStyleFlags.WS_POPUP)
                    ? hwndControl
                    : GetViaChildControl(hwndControl.ToInt32(), null);
                InitializationContainer.Remove(topLevelHwnd);
                var maskStateHandler = DmsServiceProvider.GetService<IDmsMaskStateHandler>();
                if (maskStateHandler != null)
                {
                    maskStateHandler.RemoveMaskState(topLevelHwnd);
                }
                else
                {
                    recorder.RecordInformation("mask-state-handler is <null>!");
                }
            }
        }

        private void PerformMaskInitialization(object saperionMask, int hwndChildControl)
        {
            try
            {
                using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Verification, OpCodes.MaskHandlingModule.PerformMaskInitialization, 
                    (saperionMask != null) ? "Mask OK" : "<null>"))
                {
                    // Each strategy catches its own exceptions, so one failing strategy does not
                    // stop the later ones.
                    foreach (Action<object, int> action in InitializationActions)
                    {
                        action(saperionMask, hwndChildControl);
                        // Logs the delegate's method name, e.g. "strategy
                        // 'InitializeMaskCorrection' run".
                        recorder.RecordInformation("strategy '{0}' run", action.Method.Name);
                    }

                    // The context container is deleted only after all strategies have run; a null
                    // mask throws here and is logged by the catch below.
                    DeleteContextContainer(saperionMask);
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.MaskHandlingModule.PerformMaskInitialization, ex);
            }
        }

        private void InitializeMaskWithExternalInformation(object saperionMask, int hwndChildControl)
        {
            try
            {
                // Unlike the other two strategies, no own log scope is opened; a missing strategy
                // or any exception is logged under the PerformMaskInitialization code.
                IDmsMaskInitializationStrategy strategy = DmsServiceProvider.GetService<IDmsMaskInitializationStrategy>("ExternalInformation");
                if (strategy!= null)
                {
                    strategy.Execute(saperionMask, hwndChildControl);
                }
                else
                {
                    DmsRecorder.RecordWarning(
                        Reasons.Verification, OpCodes.MaskHandlingModule.PerformMaskInitialization, null, "could NOT get strategy 'ExternalInformation'!");
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(OpCodes.MaskHandlingModule.PerformMaskInitialization, ex);
            }
        }

        private void InitializeResponsibleEmployeeSemantik(object saperionMask, int hwndChildControl)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(
                       Reasons.Verification, OpCodes.MaskHandlingModule.InitializeResponsibleEmployeeSemantik, "{0} | {1}", (saperionMask != null) ? "Mask OK" : "<null>", hwndChildControl > 0 ? hwndChildControl.ToString(System.Globalization.CultureInfo.CurrentCulture) : "invalid"))
            {
                try
                {
                    // Resolved by the registration name "ResponsibleEmployee"; a missing strategy
                    // is logged as an error text but does not throw.
                    var strategy = DmsServiceProvider.GetService<IDmsMaskInitializationStrategy>("ResponsibleEmployee");
                    if (strategy != null)
                    {
                        strategy.Execute(saperionMask, hwndChildControl);
                    }
                    else
                    {
                        recorder.RecordInformation("ERROR: could NOT get strategy '{0}'!", "ResponsibleEmployee");
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.MaskHandlingModule.InitializeResponsibleEmployeeSemantik, ex);
                }
            }
        }

        private void TrackMaskAsInitialized(IntPtr saperionMaskHwnd)
        {
            // ReSharper disable once MergeIntoLogicalPattern
            if (saperionMaskHwnd != System.IntPtr.Zero)
            {
                // A second Init for the same top-level window keeps the existing entry and only
                // logs it; only this method adds entries to the set.
                if (!InitializationContainer.ContainsKey(saperionMaskHwnd))
                {
                    InitializationContainer.Add(saperionMaskHwnd, "INIT");

                    DmsRecorder.Record(Reasons.UserInteraction, OpCodes.MaskHandlingModule.TrackMaskAsInitialized, "saperion-mask INIT");
                }
                else
                {
                    DmsRecorder.Record(Reasons.Verification, OpCodes.MaskHandlingModule.TrackMaskAsInitialized, "saperion-mask-object ALREADY initialized!");
                }
            }
            else
            {
                DmsRecorder.RecordError(OpCodes.MaskHandlingModule.TrackMaskAsInitialized, "NO saperion-mask-object");
            }
        }

        private void SetDmsDialogModality(IntPtr topLevelHwnd, object saperionMask)
        {
            using (IRecorderScope recorder = DmsRecorder.RecordScope(Reasons.Notice, OpCodes.MaskHandlingModule.SetDmsDialogModality, topLevelHwnd.ToString()))
            {
                // A zero handle skips everything, including the context lookup.
                if (topLevelHwnd != IntPtr.Zero)
                {
                    IContextContainer container = this.GetContextContainer(saperionMask);
                    if (container != null)
                    {
                        // Modality is applied when the container belongs to mass import, even with
                        // process id zero, or when any caller process id above zero is known; e.g.
                        // another application with ProcessId 0 is skipped.
                        if (container.Application == ApplicationContext.ArchiveMassImport || container.ProcessId > 0)
                        {
                            this.SetDmsDialogModalityForCallerProcess(topLevelHwnd, container.ProcessId);
                        }
                        else
                        {
                            recorder.RecordInformation("NOT a relevant context!");
                        }
                    }
                    else
                    {
                        recorder.RecordInformation("NO context-container!");
                    }
                }
            }
        }

        private IContextContainer GetContextContainer(object saperionMask)
        {
            if (saperionMask == null)
            {
                // Thrown for a null mask; every caller inside Init lies within a catch that logs
                // it.
                throw new ArgumentNullException("saperionMask", "NO mask given");
            }

            // The service result is used without a null check, so a missing registration surfaces
            // as an exception to the caller's catch.
            IDmsContextContainerService contextContainerService = DmsServiceProvider.GetService<IDmsContextContainerService>();
            return contextContainerService.GetContextContainerBasedOnMask(saperionMask);
        }

        private void DeleteContextContainer(object saperionMask)
        {
            if (saperionMask == null)
            {
                throw new ArgumentNullException("saperionMask", "NO mask given");
            }

            // Like GetContextContainer, a missing service leads to an exception, which
            // PerformMaskInitialization logs.
            IDmsContextContainerService contextContainerService = DmsServiceProvider.GetService<IDmsContextContainerService>();
            contextContainerService.DeleteContextContainerBasedOnMask(saperionMask);
        }

        private void SetDmsDialogModalityForCallerProcess(IntPtr topLevelHwnd, int processId)
        {
            // The top-level window is made modal to the process given by processId;
            // ResetModalityOfParentDialog undoes this via ResetSetModal.
            DmsUiHelperService.TrySetModal(topLevelHwnd, processId);
        }

        #endregion
    }
}
