/*
 * Shows a modal wait dialog while a BackgroundWorker runs, and connects the worker's events to the
 * form. The constructor subscribes to the worker's completion event and, when the worker reports
 * progress, to its progress event. Show picks an owner form and blocks in ShowDialog. Once the
 * form is shown, OnWaitFormShown starts the worker. Progress reports update the status texts and
 * steps. Completion removes the handlers and closes the form, which ends ShowDialog. Cancel
 * requests from the form are raised as Canceling and Canceled on the client's synchronization
 * context before CancelAsync is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.Presentation.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.PeldeRel.AppComponents.Presentation
{
    /// <summary>
    /// Implementation of <see cref="IWaitDialogForBackgroundThread"/> where the
    /// work is done by a <see cref="BackgroundWorker"/>.
    /// </summary>
    internal sealed class WaitDialogForBackgroundThread : WaitDialogBase, IWaitDialogForBackgroundThread
    {
        #region Fields

        /// <summary>
        /// Background worker objekt.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Parameter for background worker object.
        /// </summary>
        private Object parameterBackgroundWorker;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor must only be called with a background worker thread
        /// containing a synchronization context. 
        /// <para />
        /// <example>
        ///   <code>        
        /// using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
        /// using Torderel.PeldeRel.Shared.Interfaces;
        /// using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
        /// using Torderel.Framework.PresentationModel;
        /// 
        /// BackgroundWorker bw = new BackgroundWorker();
        ///
        /// // Create or get the WaitDialog.
        /// IWaitDialogForBackgroundThread waitDialog = WaitDialogService.CreateWaitDialogForBackgroundWorker(bw, workItem, ProgressStyle.Undefined);
        ///
        /// // Bind before `StartBackgroundWork` the needed events and methods.
        /// bw.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
        /// bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
        /// bw.WorkerSupportsCancellation = true;
        /// bw.WorkerReportsProgress = true;
        ///
        /// void LoadSomeThingInBackgroundWorker()
        /// {
        ///     waitDialog.Show();
        ///
        ///     waitDialog.StartBackgroundWork("Searching ...", 1, 10, 0, 10);
        ///     
        ///     // start background task
        ///     bw.RunWorkerAsync(null);
        /// }
        /// 
        /// // Implementation should control the current progress phases, such as IDLE, PROCESS, CANCEL,..
        /// // and should send this information via bw.ReportProgress(ProgressPercentage, "additional Info");
        /// void OnDoWork(object sender, DoWorkEventArgs e)
        /// {
        ///     DmsRecorder.RecordDebug("Enter - Background worker task for file names", Recorders.FileGroup, BW_DOWNLOAD_FILE_NAMES);
        ///
        ///     bw.ReportProgress(1, "HereIsSomeThing");
        /// }
        /// 
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="parentWorkItem">parent work item</param>
        /// <param name="backgroundWorker">background worker object</param>
        /// <param name="progressStyle">style of the progress bar</param>
        public WaitDialogForBackgroundThread(UIWorkItem parentWorkItem, BackgroundWorker backgroundWorker, ProgressStyle progressStyle)
            : base(parentWorkItem, backgroundWorker.WorkerSupportsCancellation, progressStyle)
        {
            ShowWaitSymbol = false;

            this.backgroundWorker = backgroundWorker;
            // Completion is always observed, because OnBackgroundWorkerCompleted closes the form
            // and so lets a blocking Show return.
            this.BackgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;
            // WorkerReportsProgress is read only here, and WorkerSupportsCancellation is handed to
            // the base above, so both must be set on the worker before this constructor runs.
            // Setting WorkerReportsProgress later never adds the progress subscription.
            if (this.BackgroundWorker.WorkerReportsProgress)
            {
                this.BackgroundWorker.ProgressChanged += OnBackgroundWorkerProgressChanged;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the background worker has started canceling.
        /// </summary>
        public event CancelEventHandler Canceling;

        /// <summary>
        /// Raised when the background worker was canceled.
        /// </summary>
        public event EventHandler Canceled;

        #endregion

        #region Methods

        /// <summary>
        /// Start wait dialog.
        /// </summary>
        /// <param name="parentShellWorkspace">wait parent shell workspace</param>
        public void Show(IShellWorkspace parentShellWorkspace)
        {
            // The guard makes Show do nothing when the form is missing, disposed or already shown.
            // A second call while the dialog is up therefore adds no second ShowDialog and no
            // second Canceling subscription.
            if (WaitForm != null && !WaitForm.IsDisposed && !WaitForm.IsShown)
            {                
                // search parent workspace
                if (parentShellWorkspace == null)
                {
                    // Callers may pass null here. Show() passes whatever FindShellWorkspace
                    // returned, which can also be null, and the lookup then simply runs again.
                    parentShellWorkspace = FindShellWorkspace();
                }
                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                    WaitDialogModule.WaitDialogForBackgroundThreadActivated, Namespace.TraceCategory, "Show/BackgroundThread");

                // This is subscribed on every Show that passes the guard. Cancel requests from the
                // form reach OnWaitFormCancelling only from this point on.
                WaitForm.Canceling += OnWaitFormCancelling;

                // find parent form
                Form parentForm = null;
                // The active form is consulted only when the workspace has no main window with a
                // platform object. If that platform object exists but is not a Form, the cast
                // yields null and the dialog is shown without an owner.
                if (parentShellWorkspace != null && parentShellWorkspace.MainWindow != null && parentShellWorkspace.MainWindow.PlatformObject != null)
                {
                    parentForm = parentShellWorkspace.MainWindow.PlatformObject as Form;
                }
                else
                {
                    // no parent found --> get active form
                    parentForm = GetActiveForm();
                }

                if (parentForm != null && !parentForm.IsDisposed)
                {
                    // set parent during form show
                    DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                        WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread Parent:" + parentForm.Text);
                    OwnerForm = parentForm;

                    // set waiter form position
                    if (!CenterScreen)
                    {
                        // When CenterScreen is set, StartPosition is left as the form already has
                        // it. Otherwise an explicit StartLocation wins, and Point.Empty (0,0)
                        // counts as not given, which falls back to centring on the parent.
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread StartLocation not center screen");
                        
                        if (StartLocation != Point.Empty)
                        {
                            DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                                WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread StartLocation is given");

                            WaitForm.Location = StartLocation;
                            // Windows Forms honours Location only with a Manual start position, so
                            // both lines are needed together.
                            WaitForm.StartPosition = FormStartPosition.Manual;
                        }
                        else
                        {
                            DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                                WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread StartLocation CenterParent");

                            WaitForm.StartPosition = FormStartPosition.CenterParent;
                        }

                    }
                    // ShowDialog blocks this thread until the form closes, normally when
                    // OnBackgroundWorkerCompleted or OnParentWorkItemTerminated calls CloseForm.
                    // The worker itself is started from OnWaitFormShown while this call is still
                    // running.
                    WaitForm.ShowDialog(parentForm);
                }
                else
                {
                    // show wait form without parent
                    DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                        WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread ShowDialog without parent");

                    WaitForm.ShowDialog();
                }
                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                        WaitDialogModule.WaitDialogForBackgroundShow, Namespace.TraceCategory, "Show/BackgroundThread Leave");

            }
        }

        /// <summary>
        /// Shows the wait dialog using the shell workspace of the parent work item.
        /// </summary>
        public void Show()
        {
            if (WaitForm != null && !WaitForm.IsDisposed && !WaitForm.IsShown)
            {
                var shellWorkspace = FindShellWorkspace();
                this.Show(shellWorkspace);
            }
        }

        /// <summary>
        /// Returns null when the parent work item, its services or its workspaces are missing, or
        /// when the service lookup yields none. Callers then fall back to the active form.
        /// </summary>
        private IShellWorkspace FindShellWorkspace()
        {
            IShellWorkspace shellWorkspace = null;
            if (ParentWorkItem != null && ParentWorkItem.Services != null && ParentWorkItem.Workspaces != null)
            {
                shellWorkspace = ParentWorkItem.Services.Get<IShellWorkspace>(false);
            }
            return shellWorkspace;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Background worker object.
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get { return backgroundWorker; }
        }

        /// <summary>
        /// A additional data object for the BackgroundWorker. 
        /// </summary>
        public Object ParameterBackgroundWorker
        {
            get { return parameterBackgroundWorker; }
            set { parameterBackgroundWorker = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// <see cref="WaitDialogBase.OnParentWorkItemTerminated"/>
        /// </summary>
        protected override void OnParentWorkItemTerminated(object sender, EventArgs e)
        {
            if (BackgroundWorker != null)
            {
                BackgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerCompleted;
                BackgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
                // The worker is disposed and the field cleared, so BackgroundWorker returns null
                // from here on. The null checks in the cancel handler rely on that.
                BackgroundWorker.Dispose();
                backgroundWorker = null;
            }
            // Closing the form ends a blocking Show before the base class handles the termination.
            if (WaitForm != null && !WaitForm.IsClosed) WaitForm.CloseForm();
            base.OnParentWorkItemTerminated(sender, e);
        }

        /// <summary>
        /// <see cref="WaitDialogBase.OnWaitFormShown"/>
        /// </summary>
        protected override void OnWaitFormShown(object sender, EventArgs e)
        {
            base.OnWaitFormShown(sender, e);
            // IsBusy prevents a second RunWorkerAsync, which would throw
            // InvalidOperationException, when the caller has already started the worker, as the
            // constructor example does.
            if (!BackgroundWorker.IsBusy)
            {
                if (parameterBackgroundWorker != null)
                {
                    BackgroundWorker.RunWorkerAsync(parameterBackgroundWorker);
                    // The parameter is used once: it is cleared after being handed to the worker,
                    // so a later start without a new value passes no argument.
                    parameterBackgroundWorker = null;
                }
                else
                {
                    BackgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// <see cref="WaitDialogBase.OnWaitFormCanceled"/>
        /// </summary>
        protected override void OnWaitFormCanceled(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogForBackgroundThreadOnWaitFormCanceled, null, Namespace.TraceCategory, this))
            {
                base.OnWaitFormCanceled(sender, e);

                try
                {
                    // Unsubscribing first means a repeated Canceled event from the form cannot
                    // raise Canceled or call CancelAsync a second time.
                    WaitForm.Canceled -= OnWaitFormCanceled;

                    // to be sure, inform the event client too
                    if (BackgroundWorker != null && BackgroundWorker.WorkerSupportsCancellation && BackgroundWorker.IsBusy && SyncContextClient != null)
                    {
                        // Canceled is raised on the client's synchronization context with Send,
                        // which blocks until the handlers have run, so clients are told before
                        // CancelAsync sets CancellationPending. It is raised only while the worker
                        // is busy and supports cancellation, so a finished worker produces no
                        // Canceled event.
                        SendOrPostCallback cancelCall = _ =>
                        {
                            if (Canceled != null)
                            {
                                Canceled(this, EventArgs.Empty);
                            }
                        };
                        SyncContextClient.Send(cancelCall, null);
                    }

                    if (BackgroundWorker != null && BackgroundWorker.WorkerSupportsCancellation && BackgroundWorker.IsBusy)
                    {
                        // CancelAsync only sets CancellationPending. The DoWork handler has to
                        // check it and stop, and the completion that follows then closes the form.
                        BackgroundWorker.CancelAsync();
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error,
                        WaitDialogModule.WaitDialogForBackgroundThreadOnWaitFormCanceled,
                        Namespace.TraceCategory, ex);
                    // Exceptions are logged and swallowed unless DmsExceptionHelper classifies
                    // them as system exceptions, which are rethrown.
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;
                }
            }
        }

        /// <summary>
        /// Raises Canceling on the client's synchronization context and passes on the same
        /// CancelEventArgs instance the form raised. Send blocks until the handlers have run, so
        /// any change they make to e, such as setting Cancel, is already in place when this handler
        /// returns to the form. Without a client context nothing is raised.
        /// </summary>
        private void OnWaitFormCancelling(object sender, CancelEventArgs e)
        {
            if (SyncContextClient != null)
            {
                SendOrPostCallback sendOrPost = _ =>
                {
                    // Exceptions thrown by Canceling handlers are caught and discarded inside the
                    // callback, so they never propagate through Send to the form.
                    try
                    {
                        // The state argument is the e passed to Send below.
                        var ce = _ as CancelEventArgs;
                        if (Canceling != null)
                        {
                            Canceling(this, ce);
                        }
                    }
                    catch (Exception)
                    {
                        // target area needs feedback / event receivement here            
                    }
                };
                SyncContextClient.Send(sendOrPost, e);
            }
        }

        #endregion

        #region Eventhandling background worker

        /// <summary>
        /// Progress of background worker changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports that arrive after the form has closed are ignored.
            if (WaitForm != null && !WaitForm.IsClosed)
            {
                Guard.ArgumentNotNull(e, "e");

                // Two report formats are handled. A ReportProgressArgs object updates the main and
                // sub status texts and steps independently. Any other UserState is treated as an
                // optional status string plus the plain percentage.
                if (e.UserState is ReportProgressArgs reportProgressArgs)
                {
                    if (!String.IsNullOrEmpty(reportProgressArgs.StatusText)) WaitForm.StatusText = reportProgressArgs.StatusText;
                    // Empty texts keep the previous text, and steps outside the form's minimum to
                    // maximum range are ignored rather than clamped. For example, with a range of
                    // 0 to 10, a CurrentStep of 12 leaves the bar where it was.
                    if (reportProgressArgs.CurrentStep >= WaitForm.MinimumSteps && reportProgressArgs.CurrentStep <= WaitForm.MaximumSteps) WaitForm.CurrentStep = reportProgressArgs.CurrentStep;

                    if (!String.IsNullOrEmpty(reportProgressArgs.SubStatusText)) WaitForm.SubStatusText = reportProgressArgs.SubStatusText;
                    if (reportProgressArgs.SubCurrentStep >= WaitForm.SubMinimumSteps && reportProgressArgs.SubCurrentStep <= WaitForm.SubMaximumSteps) WaitForm.SubCurrentStep = reportProgressArgs.SubCurrentStep;
                }
                else
                {
                    // A string UserState replaces the status text; non-null objects of other types
                    // are ignored.
                    if (e.UserState != null && e.UserState is String) WaitForm.StatusText = (e.UserState as String);

                    // only ProgressStypes which are not Indeterminate should be refreshed
                    if (e.ProgressPercentage != 0 && (ProgressStyle == ProgressStyle.Normal || ProgressStyle == ProgressStyle.ContinuousBlocks))
                    {
                        // A percentage of 0 is skipped, and indeterminate styles are never
                        // touched. Otherwise the percentage is scaled to MaximumSteps and
                        // truncated: with MaximumSteps 10 and 45 percent, 10 * 0.45 = 4.5 becomes
                        // step 4.
                        int currentStep = (int)(MaximumSteps * (e.ProgressPercentage / 100.0));
                        WaitForm.CurrentStep = currentStep;
                    }
                }
            }
        }

        /// <summary>
        /// Background worker was completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogForBackgroundOnBackgroundWorkerCompleted, Namespace.TraceCategory, "BackgroundThread OnBackgroundWorkerCompleted");

            // background worker can not be reused --> remove references after work was done
            if (BackgroundWorker != null)
            {
                // Only this dialog's handlers are removed. Unlike on parent termination, the
                // worker is neither disposed nor released here.
                BackgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerCompleted;
                BackgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
            }

            // Closing the form ends the ShowDialog call in Show, so a caller blocked there returns
            // once the worker has completed.
            if (WaitForm != null && !WaitForm.IsClosed) WaitForm.CloseForm();
        }

        #endregion
    }
}
