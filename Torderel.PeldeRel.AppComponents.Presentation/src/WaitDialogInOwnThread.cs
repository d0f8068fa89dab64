/*
 * Shows a wait dialog on a thread of its own, so the calling UI thread stays free. The Show
 * variants choose a parent form from a shell workspace, a given object or the active form.
 * ShowWaitForm sets owner, position and TopMost, may disable the parent, then starts StartWaitForm
 * on a new thread and waits up to 200 ms. StartWaitForm sleeps for Delay, gives up if closing was
 * requested, and otherwise runs ShowDialog. Activating the parent passes activation back to the
 * wait form; Close re-enables and may reactivate the parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.Presentation.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.PeldeRel.AppComponents.Presentation
{
    /// <summary>
    /// Implementation of <see cref="IWaitDialogInOwnThread"/> where the
    /// wait form is shown in an own <see cref="Thread"/>.
    /// </summary>
    internal sealed class WaitDialogInOwnThread : WaitDialogBase, IWaitDialogInOwnThread
    {
        #region Fields

        /// <summary>
        /// Value indicating if the wait form should be activated.
        /// </summary>
        private bool activateWaitForm = true;

        /// <summary>
        /// Value indicating if the wait form should be topmost.
        /// </summary>
        private readonly bool topMost;

        /// <summary>
        /// Value indicating if the parent workspace should be
        /// disabled during the wait form is shown.
        /// </summary>
        private bool disableParentWorkspace;

        /// <summary>
        /// The parent form.
        /// </summary>
        private Form parentForm;

        /// <summary>
        /// The thread for the wait dialog.
        /// </summary>
        private Thread waitFormThread;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="WaitDialogInOwnThread"/> class.
        /// </summary>
        public WaitDialogInOwnThread(UIWorkItem parentWorkItem, ProgressStyle progressStyle, bool supportCancel, bool topMost, bool disableParentWorkspace)
            : base(parentWorkItem, supportCancel, progressStyle)
        {
            // The flag is read only when showing and closing. Close re-enables the parent
            // according to its value at that time, so the value should not change while the dialog
            // is shown.
            this.DisableParentWorkspace = disableParentWorkspace;

            // TopMost is applied to the form only in ShowWaitForm, and only when a parent form was
            // found.
            this.topMost = topMost;
        }

        #endregion

        #region IWaitDialogInOwnThread Members

        /// <summary>
        /// Time delay before <see cref="WaitForm"/> will shown in ms.
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// If <value>true</value> the parent form will be disabled during the wait
        /// form is displayed.
        /// </summary>
        public bool DisableParentWorkspace
        {
            get { return disableParentWorkspace; }
            set { disableParentWorkspace = value; }
        }

        /// <summary>
        /// Initialize the wait dialog form and show the wait dialog form.
        /// </summary>
        /// <param name="parentShellWorkspace">ShellWorkspace that contains for form waiting.</param>
        public void Show(IShellWorkspace parentShellWorkspace)
        {
            if (WaitForm != null && !WaitForm.IsDisposed && !WaitForm.IsShown)
            {
                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread/ShellWorkspace");

                // Without a main window, parentForm keeps its current value; Show() may have set
                // it to the active form before calling here. A PlatformObject that is not a Form
                // sets it to null, and a null parentForm makes ShowWaitForm fall back to the
                // active form.
                if (parentShellWorkspace != null && parentShellWorkspace.MainWindow != null && parentShellWorkspace.MainWindow.PlatformObject != null)
                {
                    parentForm = parentShellWorkspace.MainWindow.PlatformObject as Form;
                }


                ShowWaitForm();
            }
        }

        /// <summary>
        /// Don't use dfl stuff! Initialize the wait dialog form and show the wait dialog form.
        /// </summary>
        /// <param name="form">Any form that contains for form waiting.</param>
        public void ShowNoDfl(Object form)
        {
            if (WaitForm != null && !WaitForm.IsDisposed && !WaitForm.IsShown)
            {
                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                    WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread/Form");

                // Objects that are not Forms, including null, are ignored. parentForm then keeps
                // its current value, with the active-form fallback in ShowWaitForm.
                if (form is Form)
                {
                    parentForm = form as Form;
                }
                ShowWaitForm();
            }
        }

        /// <summary>
        /// Starts the thread showing the wait dialog and waits at most 200 ms for it to be shown.
        /// </summary>
        private void ShowWaitForm()
        {
            // search parent form if parent shell workspace was not given
            if (parentForm == null)
            {
                // no parent found --> get active form
                parentForm = GetActiveForm();
            }

            // init wait dialog and start thread to show
            if (parentForm != null)
            {
                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread ParentForm");
                // From here on, the parent's Activated event passes activation to the wait form;
                // OnWaitFormClosed, Close and Dispose remove that subscription. Without any parent
                // form, none of the owner, location, TopMost or disabling steps run.
                OwnerForm = parentForm;

                // parent should be deactivated if model deactivated
                parentForm.Activated += OnParentFormActivated;
                // The parent is disabled here, on the calling thread. Close is the only method
                // here that enables it again.
                if (disableParentWorkspace) SetParentFormEnabled(parentForm, false);

                // calculate location to show
                if (!CenterScreen)
                {
                    DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                        WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread StartLocation manual");

                    WaitForm.StartPosition = FormStartPosition.Manual;
                    // Without a StartLocation, the form is centred on the parent by hand, because
                    // it is later shown without an owner on another thread. For example, a parent
                    // at (100, 50) sized 800x600 and a 300x100 wait form give (100 + 400 - 150, 50
                    // + 300 - 50) = (350, 300). Integer division truncates odd sizes.
                    WaitForm.Location = StartLocation != Point.Empty ? StartLocation : new Point(parentForm.Location.X + parentForm.Width / 2 - WaitForm.Width / 2,
                        parentForm.Location.Y + parentForm.Height / 2 - WaitForm.Height / 2);
                }

                DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                    WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory,
                    "Show/OwnThread TopMost: " + WaitForm.TopMost);

                WaitForm.TopMost = this.topMost;
            }

            // show form in own thread
            WaitFormShownWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            // A new auto-reset handle is created for each show. The thread is a background thread,
            // so it does not keep the process alive if the application exits while the dialog is
            // up.
            waitFormThread = new Thread(StartWaitForm);
            waitFormThread.Name = "WaitDialogInOwnThread";
            waitFormThread.IsBackground = true;
            waitFormThread.Start();
            DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread after Tread.Start");
            // WaitOne returns false after 200 ms if nothing has signalled the handle. The caller
            // never blocks longer than that, even when Delay is larger or the thread decides not
            // to show the form.
            WaitFormShownWaitHandle.WaitOne(200, false);
            DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadShow, Namespace.TraceCategory, "Show/OwnThread after wait one 200");
        }

        /// <summary>
        /// Shows the wait dialog on the active form or on the shell workspace.
        /// </summary>
        public void Show()
        {
            // Does nothing at all when the parent work item, its services or its workspaces are
            // missing.
            if (ParentWorkItem != null && ParentWorkItem.Services != null && ParentWorkItem.Workspaces != null)
            {
                // Search the active Form
                Form activeForm = GetActiveForm();
                // The active form takes precedence over the shell workspace. When there is no
                // active form, parentForm keeps any value it already holds, since only Close
                // clears it.
                if (activeForm != null)
                {
                    parentForm = activeForm;
                }

                if (parentForm == null)
                {
                    // no active form was found
                    IShellWorkspace shellWorkspace = ParentWorkItem.Services.Get<IShellWorkspace>(false) ?? ParentWorkItem.Workspaces["ShellWorkspace"] as IShellWorkspace;
                    // The workspace comes from the service lookup or, failing that, from the
                    // Workspaces entry named "ShellWorkspace". A null result still reaches
                    // ShowWaitForm, which then tries the active form again.
                    Show(shellWorkspace);
                }
                else
                {
                    // show on active form
                    Show(null);
                }
            }
        }

        /// <summary>
        /// Flag indicating if the wait form should be 
        /// activated or not. <br/>
        /// Typically the value should be false if the 
        /// wait form was started from background.
        /// </summary>
        public bool ActivateWaitForm
        {
            get { return activateWaitForm; }
            set
            {
                // Only a real change does anything. The change is pushed to the windows only while
                // the form is shown and not closed; otherwise it simply applies to later parent
                // activations.
                if (activateWaitForm != value)
                {
                    using (DmsRecorder.RecordScope(Reasons.WaitDialogForm,
                        WaitDialogModule.WaitDialogInOwnThreadActivateWaitForm, value.ToString(), Namespace.TraceCategory, this))
                    {
                        activateWaitForm = value;
                        if (WaitForm != null && WaitForm.IsShown && !WaitForm.IsClosed)
                        {
                            if (value)
                            {
                                if (SyncContextWaitForm != null)
                                {
                                    try
                                    {
                                        SendOrPostCallback activateForm = _ =>
                                        {
                                            // The flag is checked again inside the callback,
                                            // because the callback runs later on the wait form's
                                            // thread and the value may have been switched back in
                                            // between.
                                            if (activateWaitForm)
                                            {
                                                WaitForm.Activate();
                                            }
                                        };
                                        // Send blocks until the wait form's thread has run the
                                        // callback. If that thread has already ended, the Windows
                                        // Forms context throws InvalidAsynchronousStateException,
                                        // which is logged rather than propagated.
                                        SyncContextWaitForm.Send(activateForm, null);
                                    }
                                    catch (InvalidAsynchronousStateException ex)
                                    {
                                        DmsRecorder.RecordError(Reasons.Error,
                                        WaitDialogModule.WaitDialogInOwnThreadActivateWaitForm,
                                        Namespace.TraceCategory, ex);
                                    }
                                }
                            }
                            else
                            {
                                // Switching activation off hands focus back to the parent on the
                                // client's thread. Nothing happens without a client context or a
                                // parent form.
                                if (SyncContextClient != null && parentForm != null)
                                {
                                    SendOrPostCallback setParentFormActive =
                                        _ =>
                                        {
                                            // The Form could be diposed in another Thread.
                                            if (!parentForm.IsDisposed)
                                                SetParentFormActive(parentForm);
                                        };
                                    SyncContextClient.Send(setParentFormActive, null);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when the wait form was closed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnWaitFormClosed(object sender, FormClosedEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadOnWaitFormClosed, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Removing the Activated subscription stops the parent from activating a
                    // closed form. base.OnWaitFormClosed runs in finally, so it still runs when
                    // this step fails and a system exception is rethrown.
                    if (parentForm != null)
                    {
                        parentForm.Activated -= OnParentFormActivated;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error,
                        WaitDialogModule.WaitDialogInOwnThreadOnWaitFormClosed, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;
                }
                finally
                {
                    base.OnWaitFormClosed(sender, e);
                }
            }
        }

        /// <summary>
        /// Closes the wait dialog form.
        /// </summary>
        public override void Close()
        {
            // base.Close runs first. Afterwards the parent is detached, re-enabled when
            // DisableParentWorkspace is set, and activated when ActivateParentFormOnClose is set,
            // all on the calling thread.
            base.Close();

            if (parentForm != null)
            {
                parentForm.Activated -= OnParentFormActivated;
                // A disposed parent is only detached and is not touched further.
                if (!parentForm.IsDisposed)
                {
                    if (DisableParentWorkspace)
                    {
                        SetParentFormEnabled(parentForm, true);
                    }
                    if (ActivateParentFormOnClose)
                    {
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadClose, Namespace.TraceCategory, "OwnThread WaitDialogInSameThread_OnWaitFormClosed:ActivateParentForm");

                        SetParentFormActive(parentForm);
                    }
                }
                // Clearing parentForm makes the next Show start a fresh parent search.
                parentForm = null;
            }
        }

        /// <summary>
        /// Start thread for wait form.
        /// </summary>
        private void StartWaitForm()
        {
            using (DmsRecorder.RecordScope(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // wait the configured delay before showing the form
                    if (Delay != 0)
                    {
                        // The sleep runs on the dialog's own thread, so the caller waits at most
                        // the 200 ms in ShowWaitForm. Work that finishes within Delay means the
                        // form never appears.
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, Namespace.TraceCategory, "OwnThread Delay: " + Delay);

                        Thread.Sleep(Delay);
                    }

                    // NO form to show: -- a.k.a. everything completed before the dlg could be shown
                    if (CloseRequested || WaitForm == null || WaitForm.IsDisposed)
                    {
                        // If closing was requested during the delay, or the form is already gone,
                        // the whole dialog is disposed on this thread and nothing is shown.
                        Dispose();
                        return;
                    }

                    // In a non-interactive session, such as a service, no form is shown and the
                    // thread ends right away.
                    if (Environment.UserInteractive)
                    {
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, Namespace.TraceCategory, "OwnThread StartWaitForm - Environment.UserInteractive:TRUE");
                        // ShowDialog runs a modal message loop on this thread, so the form's
                        // window belongs to it. Calls from other threads, as in ActivateWaitForm
                        // and OnParentFormActivated, go through SyncContextWaitForm, and the
                        // thread ends when the form closes.
                        WaitForm.ShowDialog();
                    }
                    else
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, Namespace.TraceCategory, "OwnThread Not StartWaitForm - Environment.UserInteractive:FALSE");
                }
                catch (Exception ex)
                {
                    // A thread abort is logged as information rather than as an error. Like any
                    // other exception, it is rethrown only when DmsExceptionHelper treats it as a
                    // system exception.
                    if (ex is ThreadAbortException)
                    {
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, Namespace.TraceCategory, "ThreadAbortException");
                    }
                    else
                    {
                        DmsRecorder.RecordError(Reasons.Error,
                            WaitDialogModule.WaitDialogInOwnThreadStartWaitForm, Namespace.TraceCategory, ex);
                    }
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the parent form was activated.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnParentFormActivated(object sender, EventArgs e)
        {
            // Runs on the parent's UI thread whenever the parent becomes active while the dialog
            // is up. It hands activation straight back to the wait form so that the wait form
            // stays in front; setting ActivateWaitForm to false turns this off.
            using (DmsRecorder.RecordScope(Reasons.WaitDialogForm,
                WaitDialogModule.WaitDialogInOwnThreadOnParentFormActivated, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (WaitForm != null && !WaitForm.IsClosed)
                    {
                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                            WaitDialogModule.WaitDialogInOwnThreadOnParentFormActivated, Namespace.TraceCategory, "OwnThread OnParentFormActivated");

                        // The flag is checked before Send and again inside the callback, because
                        // it can change between the two threads.
                        if (SyncContextWaitForm != null && activateWaitForm)
                        {
                            try
                            {
                                SendOrPostCallback waitFormActivate = _ =>
                                {
                                    if (activateWaitForm)
                                    {
                                        DmsRecorder.RecordInformation(Reasons.WaitDialogForm,
                                            WaitDialogModule.WaitDialogInOwnThreadOnParentFormActivated, Namespace.TraceCategory, "OwnThread OnParentFormActivated waitFormActivte");
                                        WaitForm.Activate();
                                    }
                                };
                                // Send blocks the parent's thread until the wait form's thread has
                                // activated the form. If that thread has ended, the
                                // InvalidAsynchronousStateException is logged and ignored.
                                SyncContextWaitForm.Send(waitFormActivate, null);
                            }
                            catch (InvalidAsynchronousStateException ex)
                            {
                                DmsRecorder.RecordError(Reasons.Error,
                                WaitDialogModule.WaitDialogInOwnThreadOnParentFormActivated,
                                Namespace.TraceCategory, ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error,
                        WaitDialogModule.WaitDialogInOwnThreadOnParentFormActivated,
                        Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;
                }
            }
        }

        /// <summary>
        /// Removes the parent's Activated subscription before the base disposes the rest.
        /// StartWaitForm also calls this from the dialog thread when closing was requested before
        /// the form appeared.
        /// </summary>
        public override void Dispose()
        {
            if (parentForm != null)
            {
                parentForm.Activated -= OnParentFormActivated;
            }

            base.Dispose();
        }

        #endregion
    }
}
