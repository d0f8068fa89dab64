/*
 * Lets worker code on any thread drive a modal wait form's status text, main and sub progress bars
 * and cancellation, while a static counter records how many such dialogs are open. Runtime setters
 * pick one of three routes: once the form's Shown handler has captured the form thread's
 * SynchronizationContext, values are sent through it synchronously; before that, Control.Invoke is
 * used when the caller is on another thread; otherwise the form is written directly. Layout
 * options are accepted only while the form does not report IsShown. Close either sends CloseForm
 * through the captured context or, before Shown, sets a flag that the Shown handler acts on. The
 * FormClosed handler can reactivate the owner form through the constructing thread's context, and
 * then disposes the wrapper, which releases the form, the cancellation source, the shown wait
 * handle and the work-item subscription.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation
{
    using Torderel.PeldeRel.AppComponents.Interfaces;
    using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    using Torderel.Framework.Interface;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;

    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Класс-обертка для диалога ожидания
    /// </summary>
    internal class WaitDialogBase : IDisposable
    {
        /// <summary>
        /// Указывает, что был вызван метод Close диалога ожидания, но фактическое закрытие диалога отложено
        /// до выполнения OnShown диалога
        /// </summary>
        private bool closeRequested;

        /// <summary>
        /// Индикатор выполненного вызова Dispose
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Копия ownerForm, что бы проверить/обновить ownerForm, т.к после ОК на вопрос о закрывании основного окна
        /// поля WaitForm уже обнуляются.
        /// </summary>
        private Form ownerForm;

        /// <summary>
        /// Копия SubProgressStyle
        /// </summary>
        private ProgressStyle subProgressStyle;

        /// <summary>
        /// The cancellation token source.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// The start location (empty is used as not set).
        /// </summary>
        private Point startLocation = Point.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="WaitDialogBase"/> class.
        /// </summary>
        /// <param name="parentWorkItem">
        /// The parent work item.
        /// </param>
        /// <param name="showCancelButton">
        /// The show cancel button.
        /// </param>
        /// <param name="progressStyle">
        /// The progress style.
        /// </param>
        public WaitDialogBase(UIWorkItem parentWorkItem, bool showCancelButton, ProgressStyle progressStyle)
        {
            // The count is static and shared by every instance in the process; it is raised once
            // per construction and lowered in Close, and WaitingDialogIsActive reads it.
            WaitingDialogInstanceCounter++;
            // Reactivating the owner is opt-in: callers must set this to true after construction
            // for OnWaitFormClosed to call Activate on the owner form.
            ActivateParentFormOnClose = false;
            this.ParentWorkItem = parentWorkItem;
            // Kept for the CurrentStep setter, which forwards steps only when this style is
            // Density or Increment; it has a private setter, so unlike SubProgressStyle it cannot
            // be changed after construction.
            this.ProgressStyle = progressStyle;

            // At first the title bar is tied to the cancel button, so a dialog without cancel gets
            // no title bar; the ShowTitleBar property can still override this until the form
            // reports IsShown.
            this.WaitForm = new WaitForm(parentWorkItem, showCancelButton, progressStyle) { ShowTitleBar = showCancelButton };

            // The Shown handler captures the form thread's context and completes a deferred close,
            // Canceled trips the cancellation token, and FormClosed reactivates the owner and then
            // disposes this wrapper.
            this.WaitForm.Shown += this.OnWaitFormShown;
            this.WaitForm.Canceled += this.OnWaitFormCanceled;
            this.WaitForm.FormClosed += this.OnWaitFormClosed;
            
            // A null work item is allowed; then no Terminated handler is attached, and Dispose and
            // OnParentWorkItemTerminated find nothing to detach.
            if (this.ParentWorkItem != null)
            {
                // Lets the wrapper drop its reference to the work item if the work item ends
                // before the dialog does.
                this.ParentWorkItem.Terminated += this.OnParentWorkItemTerminated;
            }

            // Captures the context of the constructing thread, which OnWaitFormClosed uses to send
            // the owner's Activate call. On a thread without an installed context this is null,
            // and that activation is then skipped.
            this.SyncContextClient = SynchronizationContext.Current;
            // One source per dialog. Its token is handed out by the CancellationToken property,
            // cancelled by OnWaitFormCanceled and disposed in Dispose.
            this.cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Gets or sets the number of waiting dialog instances that are active.
        /// </summary>
        private static int WaitingDialogInstanceCounter { get; set; }

        /// <summary>
        /// Gets a value indicating whether a waiting dialog currently is active.
        /// </summary>
        public static bool WaitingDialogIsActive
        {
            // Reflects all dialogs, not just this one. Example: two dialogs constructed and one of
            // them closed leaves the count at 1, so this still reports true.
            get { return WaitingDialogInstanceCounter > 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [activate parent form on close] after
        /// the waiting dialog was closed. Default is false.
        /// </summary>
        public bool ActivateParentFormOnClose { get; set; }
                
        /// <summary>
        /// Gets the platform object for WaitDialogBase.
        /// </summary>
        public virtual object PlatformObject 
        {   
            get
            {
                // Exposes the underlying WaitForm object itself, typed as object; it becomes null
                // once Dispose has cleared the form.
                return this.WaitForm;
            }
        }

        /// <summary>
        /// Gets or sets the startup location of the waiting dialog.
        /// </summary>
        public virtual System.Drawing.Point StartLocation
        {
            // Point.Empty, that is (0,0), stands for "not set", so a requested location of exactly
            // (0,0) cannot be told apart from no location at all.
            get { return this.startLocation; }
            set { this.startLocation = value; }
        }

        /// <summary>
        /// Gets or sets the indicator that indicates, whether the waiting dialog should be centered on screen.
        /// </summary>
        public bool CenterScreen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display wait symbol.
        /// </summary>
        public virtual bool ShowWaitSymbol
        {
            // Reads false both when the form has the symbol switched off and after Dispose has
            // cleared the form.
            get { return this.WaitForm != null && this.WaitForm.ShowWaitSymbol; }
            set
            {
                // Applied only while the form does not report IsShown, and never marshalled, so it
                // must be set from the form's own thread before display; later writes are dropped
                // without error.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.ShowWaitSymbol = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display title bar.
        /// </summary>
        public virtual bool ShowTitleBar
        {
            // The initial value comes from the showCancelButton constructor argument.
            get { return this.WaitForm != null && this.WaitForm.ShowTitleBar; }
            set
            {
                // Same rule as ShowWaitSymbol: a write after the form reports IsShown is dropped
                // silently, and a write before that is not sent to another thread.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.ShowTitleBar = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the dialog title.
        /// </summary>
        public virtual string Title
        {
            get
            {
                // Returns an empty string after Dispose has cleared the form, never null from this
                // wrapper.
                return this.WaitForm == null ? string.Empty : this.WaitForm.Title;
            }

            set
            {
                // The recorder scope wraps the whole update including the dispatch; unlike the
                // step setters, the title text itself is not passed to it.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseTitle,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Updates are dropped without error when the form is disposed, closed or
                    // cancelled, so a worker may keep writing after the user pressed cancel
                    // without failing.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        // The form's context is assigned only in OnWaitFormShown and cleared in
                        // OnWaitFormClosed, so this route applies while the dialog is on screen.
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.Title = (obj as string);
                                };

                                // Send is synchronous: the calling thread blocks until the form's
                                // thread has applied the title, so a later read of Title returns
                                // the new text.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // The exception arises when the form's thread is no longer
                                // available; it is recorded and swallowed, so the caller carries
                                // on and the title simply keeps its old value.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseTitle,
                                   Namespace.TraceCategory,
                                   notUsed);
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            // Before Shown there is no captured context, so a caller on another
                            // thread falls back to Control.Invoke, which also blocks until the
                            // form's thread has run the delegate. An anonymous method has to be
                            // given a concrete delegate type such as ObjectDel to be passed to
                            // Invoke.
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.Title = (string)param;
                            };

                            // The value travels in the argument array and is cast back to string
                            // inside the delegate.
                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            // The caller is already on the form's thread, typically during setup
                            // before the form is shown, so the property is written directly.
                            this.WaitForm.Title = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the text, wich will be displayed in the status-label.
        /// </summary>
        public virtual string StatusText
        {
            get
            {
                return this.WaitForm == null ? string.Empty : this.WaitForm.StatusText;
            }

            set
            {
                // Same three-route dispatch as Title. The CurrentStep setter also writes through
                // here when it builds its default status message, which opens a nested recorder
                // scope.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseStatusText,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // A cancelled dialog ignores new status text, so a message written after
                    // cancellation never appears on the form.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.StatusText = (obj as string);
                                };

                                // Blocks the worker until the label is updated on the form's
                                // thread, so the text shown always matches the point the worker
                                // has reached.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // Recorded and swallowed like in the other setters; the status
                                // text keeps its previous value and the worker is not interrupted.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseStatusText,
                                   Namespace.TraceCategory,
                                   notUsed);                                
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            // Route for a background caller before the form has raised Shown;
                            // Control.Invoke waits for the form's thread.
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.StatusText = (string)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            // Direct write when the caller is on the form's own thread.
                            this.WaitForm.StatusText = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the status-label-text.
        /// </summary>
        public virtual HorizontalAlignment StatusTextAlignment
        {
            get
            {
                // Falls back to Center when the form has been disposed.
                return this.WaitForm == null ? HorizontalAlignment.Center : this.WaitForm.StatusTextAlignment;
            }

            set
            {
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseStatusTextAlignment,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Unlike the layout options such as ShowWaitSymbol, alignment may change while
                    // the dialog is visible, because the write is dispatched to the form's thread.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.StatusTextAlignment = (HorizontalAlignment)obj;
                                };

                                // The enum value is boxed into the state object and unboxed by the
                                // callback.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // If the form's thread can no longer be reached, the error is
                                // recorded and the previous alignment stays in place.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseStatusTextAlignment,
                                   Namespace.TraceCategory,
                                   notUsed);                                     
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.StatusTextAlignment = (HorizontalAlignment)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.StatusTextAlignment = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the status-label-text is bold.
        /// </summary>
        public virtual bool StatusTextBold
        {
            get
            {
                // False both when the form reports normal weight and after Dispose.
                return this.WaitForm != null && this.WaitForm.StatusTextBold;
            }

            set
            {
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseStatusTextBold,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Bold can be toggled at any time while the dialog is open and not cancelled,
                    // not only before it is shown.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.StatusTextBold = (bool)obj;
                                };

                                // Synchronous send; the setter returns only once the form's thread
                                // has applied the weight.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // Recorded and swallowed; the previous weight remains.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseStatusTextBold,
                                   Namespace.TraceCategory,
                                   notUsed);                                                                       
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.StatusTextBold = (bool)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.StatusTextBold = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the status-text.
        /// </summary>
        public virtual Size InitialStatusTextSize
        {
            get
            {
                // Returns Size.Empty after Dispose.
                return this.WaitForm == null ? Size.Empty : this.WaitForm.StatusTextSize;
            }

            set
            {
                // Treated as an initial size: writes after the form reports IsShown are ignored,
                // and the write is not marshalled, so it belongs to setup on the form's thread.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.StatusTextSize = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the sub-status-text.
        /// </summary>
        public virtual Size InitialSubStatusTextSize
        {
            get
            {
                // Returns Size.Empty after Dispose.
                return this.WaitForm == null ? Size.Empty : this.WaitForm.SubStatusTextSize;
            }

            set
            {
                // Same rule as InitialStatusTextSize: accepted only before the form reports
                // IsShown.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.SubStatusTextSize = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum steps.
        /// </summary>
        public virtual int MaximumSteps
        {
            get
            {
                // Returns 0 after Dispose; the CurrentStep setter then builds no default status
                // message, because it requires a positive maximum.
                return this.WaitForm == null ? 0 : this.WaitForm.MaximumSteps;
            }

            set
            {
                // The new value is recorded in invariant culture, for example 1500 becomes "1500"
                // with no group separator whatever the user's locale.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseMaximumSteps,
                    value.ToString(CultureInfo.InvariantCulture),
                    Namespace.TraceCategory,
                    this))
                {
                    // This wrapper compares the value with neither MinimumSteps nor CurrentStep;
                    // it is forwarded to the form as given, and only a disposed, closed or
                    // cancelled form stops it.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.MaximumSteps = (int)obj;
                                };

                                // When a default status message is used, set MaximumSteps before
                                // CurrentStep, since the CurrentStep setter reads this value back
                                // to build its text.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // Recorded and swallowed; the previous maximum remains on the
                                // form.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseMaximumSteps,
                                   Namespace.TraceCategory,
                                   notUsed);                                                                       
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.MaximumSteps = (int)param;
                            };

                            // Control.Invoke route for a background caller before Shown.
                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.MaximumSteps = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets minimum steps.
        /// </summary>
        public virtual int MinimumSteps
        {
            get
            {
                // Returns 0 after Dispose.
                return this.WaitForm == null ? 0 : this.WaitForm.MinimumSteps;
            }

            set
            {
                // Recorded in invariant culture, like MaximumSteps.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseMinimumSteps,
                    value.ToString(CultureInfo.InvariantCulture),
                    Namespace.TraceCategory,
                    this))
                {
                    // Ignored once the dialog is disposed, closed or cancelled.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.MinimumSteps = (int)obj;
                                };

                                // Synchronous send to the form's thread.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // Recorded and swallowed; the previous minimum remains.
                                DmsRecorder.RecordError(
                                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                    OpCodes.WaitDialogModule.WaitDialogBaseMinimumSteps,
                                    Namespace.TraceCategory,
                                    notUsed);                                
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.MinimumSteps = (int)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.MinimumSteps = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets current step.
        /// </summary>
        public virtual int CurrentStep
        {
            get
            {
                // Read back from the form, so it reflects what the form currently holds rather
                // than the last value passed to the setter, and is 0 after Dispose.
                return this.WaitForm == null ? 0 : this.WaitForm.CurrentStep;
            }

            set
            {
                // Unlike the SubCurrentStep setter, the recorder gets the step value here, in
                // invariant culture.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseCurrentStep,
                    value.ToString(CultureInfo.InvariantCulture),
                    Namespace.TraceCategory,
                    this))
                {
                    // Disposed, closed and cancelled dialogs ignore steps and produce no default
                    // status text.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        // Steps are forwarded only for Density or Increment main progress; with
                        // any other style, including Regular, the write does nothing at all and no
                        // status text is built either.
                        if (this.ProgressStyle == ProgressStyle.Density || this.ProgressStyle == ProgressStyle.Increment)
                        {
                            if (this.SyncContextWaitForm != null)
                            {
                                try
                                {
                                    SendOrPostCallback callback = obj =>
                                    {
                                        this.WaitForm.CurrentStep = (int)obj;
                                    };

                                    // The form's step is updated first, so the status text written
                                    // afterwards matches a bar that already shows the new step.
                                    this.SyncContextWaitForm.Send(callback, value);
                                }
                                catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                                {
                                    // Recorded and swallowed; the default status message below is
                                    // still built and sent.
                                    DmsRecorder.RecordError(
                                        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                        OpCodes.WaitDialogModule.WaitDialogBaseCurrentStep,
                                        Namespace.TraceCategory,
                                        notUsed);                                                                            
                                }
                            }
                            else if (this.WaitForm.InvokeRequired)
                            {
                                ObjectDel taskDel = delegate(object param)
                                {
                                    this.WaitForm.CurrentStep = (int)param;
                                };

                                this.WaitForm.Invoke(taskDel, new object[] { value });
                            }
                            else
                            {
                                this.WaitForm.CurrentStep = value;
                            }

                            // The default message needs both a positive maximum and a message
                            // text; null, empty and whitespace-only text all count as unset.
                            if (this.MaximumSteps > 0 && !string.IsNullOrWhiteSpace(this.CurrentStepDefaultStatusMessage))
                            {
                                // Example: message "Files", value 3 and MaximumSteps 10 give
                                // "Files: 3 von 10". The value passed in is used, not the step
                                // read back from the form, and the format is culture-independent.
                                var sText = string.Format(CultureInfo.InvariantCulture, "{0}: {1} von {2}", this.CurrentStepDefaultStatusMessage, value, this.MaximumSteps);
                                // Goes through the StatusText setter, so it is dispatched to the
                                // form's thread in its own send and recorded in its own scope.
                                this.StatusText = sText;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets default status message for current step.
        /// </summary>
        public virtual string CurrentStepDefaultStatusMessage { get; set; }

        /// <summary>
        /// Gets the cancellation token.
        /// </summary>
        public virtual CancellationToken CancellationToken
        {
            get
            {
                // After Dispose the source is null and a fresh token is returned whose
                // CanBeCanceled is false, so code that obtains the token at that point never sees
                // cancellation.
                return this.cancellationTokenSource == null ? new CancellationToken(false) : this.cancellationTokenSource.Token;
            }
        }

        /// <summary>
        /// Gets or sets the Owner
        /// </summary>
        public virtual Form OwnerForm
        {
            // Backed by a plain field rather than the WaitForm, so OnWaitFormClosed can still
            // reach the owner while the form is shutting down; Dispose clears it.
            get { return this.ownerForm; }
            set { this.ownerForm = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show sub-progress text.
        /// </summary>
        public virtual bool ShowSubProgressText
        {
            get
            {
                // False after Dispose.
                return this.WaitForm != null && this.WaitForm.ShowSubProgressText;
            }

            set
            {
                // Accepted only before the form reports IsShown; the SubCurrentStep setter reads
                // it to decide whether Regular sub-progress accepts steps.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.ShowSubProgressText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress-style of this instance for sub-progressbar.
        /// The value can only be changed before the dialog is shown.
        /// </summary>
        public virtual ProgressStyle SubProgressStyle
        {
            get
            {
                // Reports Unknown after Dispose, while the private copy keeps the last value that
                // was set.
                return this.WaitForm == null
                    ? ProgressStyle.Unknown
                    : this.WaitForm.SubProgressStyle;
            }

            set
            {
                // After the form reports IsShown neither the form nor the private copy changes, so
                // the two always stay equal while the form exists.
                if (this.WaitForm != null && !this.WaitForm.IsShown)
                {
                    this.WaitForm.SubProgressStyle = value;
                    // The SubCurrentStep setter tests this copy rather than the form property.
                    this.subProgressStyle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text, wich will be displayed in the status-label of sub-item.
        /// </summary>
        public virtual string SubStatusText
        {
            get
            {
                return this.WaitForm == null ? string.Empty : this.WaitForm.SubStatusText;
            }

            set
            {
                // Same dispatch as StatusText; the SubCurrentStep setter writes its default
                // message through here.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubStatusText,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Dropped on a disposed, closed or cancelled dialog.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.SubStatusText = (obj as string);
                                };

                                // Blocks until the sub-status label has the new text.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                // Recorded and swallowed; the label keeps its previous text.
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseSubStatusText,
                                   Namespace.TraceCategory,
                                   notUsed);                                                                       
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.SubStatusText = (string)param;
                            };

                            // Control.Invoke fallback for a background caller before Shown.
                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.SubStatusText = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the sub-status-label-text.
        /// </summary>
        public virtual HorizontalAlignment SubStatusTextAlignment
        {
            get
            {
                // Falls back to Center after Dispose.
                return this.WaitForm == null ? HorizontalAlignment.Center : this.WaitForm.SubStatusTextAlignment;
            }

            set
            {
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubStatusTextAlignment,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // May change while the dialog is visible, like StatusTextAlignment.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.SubStatusTextAlignment = (HorizontalAlignment)obj;
                                };

                                // The enum value is boxed into the state object and unboxed by the
                                // callback.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                DmsRecorder.RecordError(
                                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                    OpCodes.WaitDialogModule.WaitDialogBaseSubStatusTextAlignment,
                                    Namespace.TraceCategory,
                                    notUsed);                                                                              
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.SubStatusTextAlignment = (HorizontalAlignment)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.SubStatusTextAlignment = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sub-status-label-text is bold.
        /// </summary>
        public virtual bool SubStatusTextBold
        {
            get
            {
                // False after Dispose.
                return this.WaitForm != null && this.WaitForm.SubStatusTextBold;
            }

            set
            {
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubStatusTextBold,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Can be toggled while the dialog is open and not cancelled.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.SubStatusTextBold = (bool)obj;
                                };

                                // Synchronous send; returns once the form's thread has applied the
                                // weight.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                DmsRecorder.RecordError(
                                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                    OpCodes.WaitDialogModule.WaitDialogBaseSubStatusTextBold,
                                    Namespace.TraceCategory,
                                    notUsed);  
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.SubStatusTextBold = (bool)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.SubStatusTextBold = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum steps for sub-progress.
        /// </summary>
        public virtual int SubMaximumSteps
        {
            get
            {
                // Returns 0 after Dispose, which also makes the SubCurrentStep setter drop every
                // step for Regular sub-progress.
                return this.WaitForm == null ? 0 : this.WaitForm.SubMaximumSteps;
            }

            set
            {
                // Recorded in invariant culture, like MaximumSteps.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubMaximumSteps,
                    value.ToString(CultureInfo.InvariantCulture),
                    Namespace.TraceCategory,
                    this))
                {
                    // Ignored once the dialog is disposed, closed or cancelled.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.SubMaximumSteps = (int)obj;
                                };

                                // Set this before SubCurrentStep: with Regular sub-progress a
                                // maximum of 0 or less makes the SubCurrentStep setter drop every
                                // step, and for any style it suppresses the default sub-status
                                // message.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                DmsRecorder.RecordError(
                                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                    OpCodes.WaitDialogModule.WaitDialogBaseSubMaximumSteps,
                                    Namespace.TraceCategory,
                                    notUsed);
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.SubMaximumSteps = (int)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.SubMaximumSteps = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets minimum steps for sub-progress.
        /// </summary>
        public virtual int SubMinimumSteps
        {
            get
            {
                // Returns 0 after Dispose.
                return this.WaitForm == null ? 0 : this.WaitForm.SubMinimumSteps;
            }

            set
            {
                // Recorded in invariant culture, like SubMaximumSteps.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubMinimumSteps,
                    value.ToString(CultureInfo.InvariantCulture),
                    Namespace.TraceCategory,
                    this))
                {
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        if (this.SyncContextWaitForm != null)
                        {
                            try
                            {
                                SendOrPostCallback callback = obj =>
                                {
                                    this.WaitForm.SubMinimumSteps = (int)obj;
                                };

                                // Synchronous send to the form's thread.
                                this.SyncContextWaitForm.Send(callback, value);
                            }
                            catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                            {
                                DmsRecorder.RecordError(
                                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                   OpCodes.WaitDialogModule.WaitDialogBaseSubMinimumSteps,
                                   Namespace.TraceCategory,
                                   notUsed);                                                                               
                            }
                        }
                        else if (this.WaitForm.InvokeRequired)
                        {
                            ObjectDel taskDel = delegate(object param)
                            {
                                this.WaitForm.SubMinimumSteps = (int)param;
                            };

                            this.WaitForm.Invoke(taskDel, new object[] { value });
                        }
                        else
                        {
                            this.WaitForm.SubMinimumSteps = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets sub-process step.
        /// </summary>
        public virtual int SubCurrentStep
        {
            get
            {
                return this.WaitForm == null ? 0 : this.WaitForm.SubCurrentStep;
            }

            set
            {
                // Here the recorder gets no value text, unlike the CurrentStep setter.
                using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseSubCurrentStep,
                    null,
                    Namespace.TraceCategory,
                    this))
                {
                    // Disposed, closed and cancelled dialogs ignore sub-steps.
                    if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled)
                    {
                        // Regular sub-progress accepts steps only when sub-progress text is shown
                        // and SubMaximumSteps is positive; Density and Increment always accept
                        // them. Example: Regular with text shown and maximum 0 drops the step,
                        // while Increment with maximum 0 forwards it; any other style drops it.
                        if ((this.subProgressStyle == ProgressStyle.Regular && this.ShowSubProgressText && this.SubMaximumSteps > 0) ||
                            (this.subProgressStyle == ProgressStyle.Density || this.subProgressStyle == ProgressStyle.Increment))
                        {
                            if (this.SyncContextWaitForm != null)
                            {
                                try
                                {
                                    SendOrPostCallback callback = obj =>
                                    {
                                        this.WaitForm.SubCurrentStep = (int)obj;
                                    };

                                    // The step is written before the default message, so the
                                    // sub-status text and the bar agree.
                                    this.SyncContextWaitForm.Send(callback, value);
                                }
                                catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                                {
                                    DmsRecorder.RecordError(
                                        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                        OpCodes.WaitDialogModule.WaitDialogBaseSubCurrentStep,
                                        Namespace.TraceCategory,
                                        notUsed);                                                                              
                                }
                            }
                            else if (this.WaitForm.InvokeRequired)
                            {
                                ObjectDel taskDel = delegate(object param)
                                {
                                    this.WaitForm.SubCurrentStep = (int)param;
                                };

                                this.WaitForm.Invoke(taskDel, new object[] { value });
                            }
                            else
                            {
                                this.WaitForm.SubCurrentStep = value;
                            }

                            // Built only with a positive maximum and non-blank message; for
                            // Density or Increment with maximum 0 the bar moves but no text is
                            // written.
                            if (this.SubMaximumSteps > 0 && !string.IsNullOrWhiteSpace(this.SubCurrentStepDefaultStatusMessage))
                            {
                                // Example: message "Pages", value 2 and SubMaximumSteps 5 give
                                // "Pages: 2 von 5", formatted independently of culture.
                                var sText = string.Format(CultureInfo.InvariantCulture, "{0}: {1} von {2}", this.SubCurrentStepDefaultStatusMessage, value, this.SubMaximumSteps);
                                // Dispatched separately through the SubStatusText setter, with its
                                // own recorder scope.
                                this.SubStatusText = sText;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets default status message for current sub-step.
        /// </summary>
        public virtual string SubCurrentStepDefaultStatusMessage { get; set; }

        /// <summary>
        /// Gets a value indicating whether close requested. If CloseRequested, the dialog should
        /// set the CloseState to release the busy state.
        /// </summary>
        protected bool CloseRequested
        {
            get
            {
                // Once set by a Close call made before Shown, the flag stays true; OnWaitFormShown
                // reads the field to finish the deferred close.
                return this.closeRequested;
            }
        }

        /// <summary>
        /// Gets the progress-style of this instance for progressbar.
        /// </summary>
        protected ProgressStyle ProgressStyle { get; private set; }

        /// <summary>
        /// Gets or sets the synchronization context of the wait form.
        /// </summary>
        protected SynchronizationContext SyncContextWaitForm { get; set; }

        /// <summary>
        /// Gets or sets the shown waithandle, use set and reset to sync a result or final working state
        /// </summary>
        protected EventWaitHandle WaitFormShownWaitHandle { get; set; }

        /// <summary>
        /// Gets the sync context client.
        /// </summary>
        protected SynchronizationContext SyncContextClient { get; private set; }

        /// <summary>
        /// Gets or sets the parent work item.
        /// </summary>
        protected UIWorkItem ParentWorkItem { get; set; }

        /// <summary>
        /// Gets or sets the WaitForm.
        /// </summary>
        protected WaitForm WaitForm { get; set; }

        /// <summary>
        /// Gets the current active form.
        /// </summary>
        /// <remarks>
        /// 1. WaitForm.ShowDialog()
        /// 2. WaitForm is active form; I need the ActiveForm.
        /// 3. The WaitForm.Owner is not set.
        /// </remarks>
        /// <returns>
        /// The <see cref="Form"/> or null.
        /// </returns>
        protected Form GetActiveForm()
        {
            // Form.ActiveForm is the application's active form whichever thread created it, so it
            // may belong to another UI thread.
            Form activeForm = Form.ActiveForm;
            if (activeForm != null)
            {
                // Neither a wait form nor a form created on another thread is returned, so callers
                // only get a form they can use from the current thread; null covers these cases as
                // well as no active form.
                if (activeForm == this.WaitForm || (activeForm is WaitForm) || activeForm.InvokeRequired)
                {
                    return null;
                }
            }

            return activeForm;
        }

        /// <summary>
        /// The On Wait-Form-Closed-Event.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        protected virtual void OnWaitFormClosed(object sender, FormClosedEventArgs e)
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                OpCodes.WaitDialogModule.WaitDialogBaseOnWaitFormClosed,
                null,
                Namespace.TraceCategory,
                this))
            {
                // Cleared first so that no later update, refresh or Close call sends through the
                // context of a form that is going away.
                this.SyncContextWaitForm = null;

                try
                {
                    // Needs both the constructing thread's context and an owner; with either
                    // missing nothing is activated and the wrapper is only disposed.
                    if (this.SyncContextClient != null && this.ownerForm != null)
                    {
                        try
                        {
                            // Reactivation is opt-in through ActivateParentFormOnClose, which the
                            // constructor sets to false.
                            if (this.ActivateParentFormOnClose)
                            {
                                SendOrPostCallback callback = t =>
                                {
                                    this.ownerForm.Activate();
                                };

                                // Activate runs on the thread where SyncContextClient was
                                // captured, that is the thread that created the wrapper; Send
                                // waits until it has run.
                                this.SyncContextClient.Send(callback, null);
                            }
                        }
                        catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                        {
                            // The client thread is no longer available: the error is recorded, and
                            // disposal below still follows.
                            DmsRecorder.RecordError(
                                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error, 
                                OpCodes.WaitDialogModule.WaitDialogBaseOnWaitFormClosed,
                                Namespace.TraceCategory,
                                notUsed);                            
                        }
                    }
                }
                catch (Exception notUsed)
                {
                    // Any other failure is recorded; it is rethrown only when the
                    // IsSystemException extension reports true, in which case the Dispose call
                    // below is skipped.
                    DmsRecorder.RecordError(
                        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                        OpCodes.WaitDialogModule.WaitDialogBaseOnWaitFormClosed,
                        Namespace.TraceCategory,
                        notUsed);                                                
                    if (notUsed.IsSystemException())
                    {
                        throw;
                    }
                }

                // The wrapper disposes itself, including the WaitForm, from the form's own
                // FormClosed event; afterwards every getter returns its fallback and the setters
                // do nothing.
                this.Dispose();
            }
        }

        /// <summary>
        /// The on parent work item terminated.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected virtual void OnParentWorkItemTerminated(object sender, EventArgs e)
        {
            if (this.ParentWorkItem != null)
            {
                // Detaching stops the ended work item from holding this wrapper through its event;
                // Dispose then finds ParentWorkItem null and skips this step.
                this.ParentWorkItem.Terminated -= this.OnParentWorkItemTerminated;
                this.ParentWorkItem = null;
            }
        }

        /// <summary>
        /// The on wait-form-shown-event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected virtual void OnWaitFormShown(object sender, EventArgs e)
        {
            // Unsubscribes at once, so the capture and the deferred close run only for the first
            // Shown event.
            this.WaitForm.Shown -= this.OnWaitFormShown;

            // set the context to the current. Need to check this once again in the Close parent.
            this.SyncContextWaitForm = SynchronizationContext.Current;
            // Shown is raised on the form's thread; the loop polls every 100 ms until that thread
            // has a context installed, and blocks the thread meanwhile.
            while (this.SyncContextWaitForm == null)
            {
                Thread.Sleep(100);
                this.SyncContextWaitForm = SynchronizationContext.Current;
            }

            // A Close call made before Shown only set the flag; now that the context is known,
            // Close sends CloseForm through it.
            if (this.closeRequested)
            {
                this.Close();
            }
            
            // Signals any thread waiting for the form to appear. This comes after the deferred
            // close, so a waiter released here may find the dialog already closing.
            if (this.WaitFormShownWaitHandle != null)
            {
                this.WaitFormShownWaitHandle.Set();                    
            }
        }

        /// <summary>
        /// The on wait-form-cancel-event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected virtual void OnWaitFormCanceled(object sender, EventArgs e)
        {
            // Cancels the token handed out by CancellationToken, so worker code sees
            // IsCancellationRequested; the setters start ignoring updates once the form reports
            // IsCanceled.
            this.cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// The set parent form enabled.
        /// </summary>
        /// <param name="parentForm">
        /// The parent form.
        /// </param>
        /// <param name="enabled">
        /// The enabled.
        /// </param>
        protected void SetParentFormEnabled(Form parentForm, bool enabled)
        {
            // Null and disposed forms are ignored without error.
            if (parentForm == null || parentForm.IsDisposed)
            {
                return;
            }

            // Applied only on the form's own thread; from any other thread the call does nothing,
            // as it is not marshalled.
            if (!parentForm.InvokeRequired)
            {
                parentForm.Enabled = enabled;
            }
        }

        /// <summary>
        /// The set parent form active.
        /// </summary>
        /// <param name="parentForm">
        /// The parent form.
        /// </param>
        protected void SetParentFormActive(Form parentForm)
        {
            // Null and disposed forms are ignored without error.
            if (parentForm == null || parentForm.IsDisposed)
            {
                return;
            }

            // Same thread rule as SetParentFormEnabled: from another thread the call does nothing.
            if (!parentForm.InvokeRequired)
            {
                parentForm.Activate();
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public virtual void Dispose()
        {
            // Runs the full cleanup once; repeated calls, including the one from OnWaitFormClosed,
            // are stopped by the disposed flag.
            this.Dispose(true);
            // Follows the standard dispose pattern, so the runtime skips finalization for this
            // object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the dialog. If the dialog has not been shown yet, closing is deferred
        /// until it is shown.
        /// </summary>
        public virtual void Close()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                    OpCodes.WaitDialogModule.WaitDialogBaseClose,
                    null,
                    Namespace.TraceCategory,
                    this))
            {
                // A form that is already closed, or gone after Dispose, makes Close a no-op that
                // leaves the counter unchanged.
                if (this.WaitForm != null && !this.WaitForm.IsClosed)
                {
                    bool alreadyCounted = this.closeRequested;

                    // Once Shown has run, closing is sent to the form's thread, and the caller
                    // waits until CloseForm returns.
                    if (this.SyncContextWaitForm != null)
                    {
                        try
                        {
                            SendOrPostCallback callback = e =>
                            {
                                this.WaitForm.CloseForm();
                            };

                            this.SyncContextWaitForm.Send(callback, null);
                        }
                        catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                        {
                            // The form's thread is no longer available: recorded, and the counter
                            // is still lowered below.
                            DmsRecorder.RecordError(
                                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                OpCodes.WaitDialogModule.WaitDialogBaseClose,
                                Namespace.TraceCategory,
                                notUsed);                                                                                
                        }
                    }
                    else
                    {
                        // Before Shown there is no context to send through; OnWaitFormShown calls
                        // Close again when it finds this flag set.
                        this.closeRequested = true;
                    }

                    // Lowered once per dialog on either route, so a deferred close counts as ended
                    // at the time of the request, before the form actually closes.
                    if (!alreadyCounted)
                    {
                        WaitingDialogInstanceCounter--;
                    }
                }    
            }
        }

        /// <summary>
        /// Makes sure each control will be updated. Only to use in case of background thread.
        /// </summary>
        public virtual void RefreshUI()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                   Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Enter,
                   OpCodes.WaitDialogModule.WaitDialogForBackgroundThreadRefreshUi,
                   null,
                   Namespace.TraceCategory,
                   this))
            {
                // Runs only after Shown; before that, or after close, cancel or Dispose, it does
                // nothing, and unlike the setters it has no Control.Invoke fallback.
                if (this.WaitForm != null && !this.WaitForm.IsClosed && !this.WaitForm.IsCanceled && this.SyncContextWaitForm != null)
                {
                    try
                    {
                        SendOrPostCallback callback = e => { this.WaitForm.RefreshUI(); };

                        // Synchronous send, so the caller returns after the form has refreshed its
                        // controls.
                        this.SyncContextWaitForm.Send(callback, null);
                    }
                    catch (System.ComponentModel.InvalidAsynchronousStateException notUsed)
                    {
                        // Recorded and swallowed; the caller continues without a refresh.
                        DmsRecorder.RecordError(
                                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Error,
                                OpCodes.WaitDialogModule.WaitDialogForBackgroundThreadRefreshUi,
                                Namespace.TraceCategory,
                                notUsed);                                                                                                                        
                    }
                }    
            }
        }

        /// <summary>
        /// disposes
        /// </summary>
        /// <param name="disposing">
        /// да или нет
        /// </param>
        private void Dispose(bool disposing)
        {
            // The flag makes cleanup run once; a second call does nothing.
            if (!this.disposed)
            {
                // With disposing false only the flag is set, and no managed objects are touched.
                if (disposing)
                {
                    // Удалить диалог, если он не закрыт
                    if (this.WaitForm != null)
                    {
                        // Reached from OnWaitFormClosed as well as from explicit Dispose calls;
                        // once the form is null, every property getter returns its fallback value.
                        this.WaitForm.Dispose();
                        this.WaitForm = null;
                    }

                    if (this.ParentWorkItem != null)
                    {
                        // Detaches the Terminated handler so the work item does not keep this
                        // wrapper reachable.
                        this.ParentWorkItem.Terminated -= this.OnParentWorkItemTerminated;
                        this.ParentWorkItem = null;
                    }

                    this.ownerForm = null;

                    if (this.WaitFormShownWaitHandle != null)
                    {
                        // The wrapper takes ownership of an assigned handle and disposes it here,
                        // so derived code must not dispose it a second time.
                        this.WaitFormShownWaitHandle.Dispose();
                        this.WaitFormShownWaitHandle = null;                        
                    }

                    if (this.cancellationTokenSource != null)
                    {
                        // After this, CancellationToken returns a token that cannot be cancelled.
                        this.cancellationTokenSource.Dispose();
                        this.cancellationTokenSource = null;
                    }
                }

                // Set after cleanup, so both the disposing and the non-disposing path end marked
                // as disposed.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Object Delegate
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        private delegate void ObjectDel(object value);
    }
}
