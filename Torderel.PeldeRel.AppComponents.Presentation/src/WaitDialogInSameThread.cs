/*
 * Shows a modal wait dialog on the calling UI thread and runs the caller's work from inside it.
 * Show resolves a parent form from the work item's services, can disable that form, and then
 * blocks in ShowDialog. Once the form is shown, OnWaitFormShown raises StartWork with
 * ParameterStartWork and closes the dialog whatever the outcome. OnWaitFormClosed then re-enables
 * and activates the parent through SyncContextClient. Because the work shares the form's thread,
 * every progress setter pushes a refresh itself, and StartWork handlers and ParameterStartWork
 * must be set before Show, which returns only after the work ends.
 */
using System;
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
  ///  Implementation of the <see cref="IWaitDialogInSameThread" /> interface.
  /// </summary>
  internal sealed class WaitDialogInSameThread : WaitDialogBase, IWaitDialogInSameThread
  {
    #region Private Fields

    /// <summary>
    /// Fixed in the constructor; it decides both whether Show disables the parent and whether
    /// OnWaitFormClosed re-enables it, so the two stay paired.
    /// </summary>
    private readonly bool disableParentWorkspace;
    /// <summary>
    /// Passed unchanged to StartWork handlers inside StartWorkEventArgs; it stays null when never
    /// set.
    /// </summary>
    private object parameterStartWork;
    /// <summary>
    /// Resolved in Show and reused by the close handler. Once set, it is kept between calls, and it
    /// is cleared when the parent work item terminates so that a closed dialog no longer touches
    /// that window.
    /// </summary>
    private Form parentForm;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="WaitDialogInSameThread" /> class.
    /// </summary>
    /// <param name="parentWorkItem">The parent UI work item.</param>
    /// <param name="progressStyle">Kind of progress bar.</param>
    /// <param name="supportCancel">If support for cancel button displaying{<c>true</c>}.</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property is set to <c>false</c>{<c>true</c>}.</param>
    public WaitDialogInSameThread(UIWorkItem parentWorkItem, ProgressStyle progressStyle, bool supportCancel, bool disableParentWorkspace)
      : base(parentWorkItem, supportCancel, progressStyle)
    {
      this.disableParentWorkspace = disableParentWorkspace;
      // Same-thread dialogs start without the wait symbol.
      ShowWaitSymbol = false;
    }

    #endregion

    #region IWaitDialogInSameThread Members

    /// <summary>
    /// Gets or sets the StartWork event delegate.
    /// </summary>
    public event StartWorkEventHandler StartWork;

    /// <summary>
    /// Gets or sets a paramter value be send with the <see cref="StartWork" /> event call.
    /// </summary>
    public object ParameterStartWork
    {
      get => parameterStartWork;
      set => parameterStartWork = value;
    }

    /// <summary>
    /// Blocks until the dialog closes, because ShowDialog is modal and the work runs in
    /// OnWaitFormShown while it is open. Nothing happens when the form is missing, disposed or
    /// already shown, so a Close before Show or a repeated Show is ignored. The owner is looked up
    /// through the shell workspace's main window first and the shell work item's main window
    /// second; a workspace passed in only skips the first lookup.
    /// </summary>
    public void Show(IShellWorkspace parentShellWorkspace)
    {
      // Check is neccessary, because it is posible, that HideAndClose was called before Show.
      if (WaitForm != null && !WaitForm.IsDisposed && !WaitForm.IsShown)
      {
        DmsRecorder.RecordInformation(
          Reasons.PresentationFeedback,
          WaitDialogModule.WaitDialogInSameThreadShow,
          Namespace.TraceCategory,
          "Show/SameThread");

        if (parentShellWorkspace == null && ParentWorkItem != null && ParentWorkItem.Services != null &&
            ParentWorkItem.Workspaces != null)
        {
          parentShellWorkspace = ParentWorkItem.Services.Get<IShellWorkspace>(false);
          // The null-conditional chain tolerates a missing workspace or window, and a
          // PlatformObject that is not a Form leaves parentForm null.
          if (parentShellWorkspace?.MainWindow?.PlatformObject != null)
            parentForm = parentShellWorkspace.MainWindow.PlatformObject as Form;
        }

        // Fallback used when the workspace route produced no Form, or when the caller passed a
        // workspace.
        if (parentForm == null && ParentWorkItem != null && ParentWorkItem.Services != null)
        {
          var shellWorkItem = ParentWorkItem.Services.Get<IShellWorkItem>();
          parentForm = shellWorkItem.Shell.MainWindow.PlatformObject as Form;
        }

        if (parentForm != null)
        {
          DmsRecorder.RecordInformation(
            Reasons.PresentationFeedback,
            WaitDialogModule.WaitDialogInSameThreadShow,
            Namespace.TraceCategory,
            "Show/SameThread ParentForm " + parentForm.Text);

          OwnerForm = parentForm;

          // With CenterScreen set, the start position is left untouched; otherwise a non-empty
          // StartLocation takes precedence over centring on the parent.
          if (!CenterScreen)
          {
            if (StartLocation != System.Drawing.Point.Empty)
            {
              DmsRecorder.RecordInformation(
                Reasons.PresentationFeedback,
                WaitDialogModule.WaitDialogInSameThreadShow,
                Namespace.TraceCategory,
                "Show/SameThread StartLocation is manual");

              WaitForm.StartPosition = FormStartPosition.Manual;
              WaitForm.Location = StartLocation;
            }
            else
            {
              DmsRecorder.RecordInformation(
                Reasons.PresentationFeedback,
                WaitDialogModule.WaitDialogInSameThreadShow,
                Namespace.TraceCategory,
                "Show/SameThread StartLocation is CenterParent");

              WaitForm.StartPosition = FormStartPosition.CenterParent;
            }
          }

          // Disabled before ShowDialog; only OnWaitFormClosed turns it back on, and only while
          // parentForm is still set.
          if (disableParentWorkspace)
          {
            DmsRecorder.RecordInformation(
              Reasons.PresentationFeedback,
              WaitDialogModule.WaitDialogInSameThreadShow,
              Namespace.TraceCategory,
              "Show/SameThread DisableParentWorkspace");

            parentForm.Enabled = false;
          }

          // Returns only after the form closes, which OnWaitFormShown triggers once StartWork
          // finishes.
          WaitForm.ShowDialog(parentForm);
        }
        else
        {
          DmsRecorder.RecordInformation(
            Reasons.PresentationFeedback,
            WaitDialogModule.WaitDialogInSameThreadShow,
            Namespace.TraceCategory,
            "Show/SameThread ShowDialog without parent");

          // Without an owner the dialog is modal without a parent window, and no form is disabled.
          WaitForm.ShowDialog();
        }

        DmsRecorder.RecordInformation(
          Reasons.PresentationFeedback,
          WaitDialogModule.WaitDialogInSameThreadShow,
          Namespace.TraceCategory,
          "Show/SameThread After ShowDialog");
      }
    }

    /// <summary>
    /// Shows the wait dialog.
    /// </summary>
    public void Show()
    {
      Show(null);
    }

    #endregion

    #region IWaitDialog Members

    /// <summary>
    /// Each overridden setter stores the value through the base and then calls RefreshUI, since
    /// StartWork occupies the form's own thread while it reports progress. Only setters are
    /// overridden; reads go to the base.
    /// </summary>
    public override int CurrentStep
    {
      set
      {
        base.CurrentStep = value;
        RefreshUI();
      }
    }

    public override string StatusText
    {
      set
      {
        base.StatusText = value;
        RefreshUI();
      }
    }

    public override string SubStatusText
    {
      set
      {
        base.SubStatusText = value;
        RefreshUI();
      }
    }

    public override int SubCurrentStep
    {
      set
      {
        base.SubCurrentStep = value;
        RefreshUI();
      }
    }

    #endregion

    #region Event Overrides

    /// <summary>
    /// Clearing parentForm after the base handler makes the close callback skip re-enabling and
    /// activating a window whose work item is gone.
    /// </summary>
    protected override void OnParentWorkItemTerminated(object sender, EventArgs e)
    {
      base.OnParentWorkItemTerminated(sender, e);
      parentForm = null;
    }

    /// <summary>
    /// Occurs after the wait form has been closed.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="T:System.Windows.Forms.FormClosedEventArgs" /> instance containing the event data.</param>
    protected override void OnWaitFormClosed(object sender, FormClosedEventArgs e)
    {
      // The recording scope spans the whole handler, including the base call in finally.
      using (
        DmsRecorder.RecordScope(
          Reasons.PresentationFeedback,
          WaitDialogModule.WaitDialogInSameThreadOnWaitFormClosed,
          null,
          Namespace.TraceCategory,
          this))
      {
        try
        {
          // Without a SyncContextClient the parent is neither re-enabled nor activated, but the
          // base handler still runs.
          if (SyncContextClient != null)
          {
            var sendOrPostCallback = new SendOrPostCallback(t =>
            {
              // Rechecks IsDisposed because the parent may have closed while the dialog was open.
              if (parentForm != null && !parentForm.IsDisposed)
              {
                // Re-enabled only when Show could have disabled it; Activate runs either way to
                // return focus to the parent.
                if (disableParentWorkspace)
                  parentForm.Enabled = true;

                DmsRecorder.RecordInformation(
                  Reasons.PresentationFeedback,
                  WaitDialogModule.WaitDialogInSameThreadOnWaitFormClosed,
                  Namespace.TraceCategory,
                  "SameThread OnWaitFormClosed: Activate parent form");

                parentForm.Activate();
              }
            });
            // The re-enable and Activate are routed through SyncContextClient; the callback
            // ignores its state, so null is passed.
            SyncContextClient.Send(sendOrPostCallback, null);
          }
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.InternalError, WaitDialogModule.WaitDialogInSameThreadOnWaitFormClosed,
            Namespace.TraceCategory, ex);
          // Only exceptions that IsSystemException flags are rethrown; all others stop at the
          // error log entry.
          if (ex.IsSystemException())
            throw;
        }
        finally
        {
          // The base close handling runs even when re-enabling or activating the parent fails.
          base.OnWaitFormClosed(sender, e);
        }
      }
    }

    /// <summary>
    /// Occurs after the wait form has been shown. Raises the <see cref="StartWork" /> event and closes the dialog afterwards.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    protected override void OnWaitFormShown(object sender, EventArgs e)
    {
      // Base handling completes before the work starts.
      base.OnWaitFormShown(sender, e);

      // With no StartWork handler nothing here closes the dialog, so it stays open until it is
      // closed another way.
      if (StartWork != null)
        try
        {
          DmsRecorder.RecordInformation(
            Reasons.PresentationFeedback,
            WaitDialogModule.WaitDialogInSameThreadOnWaitFormShown,
            Namespace.TraceCategory,
            "SameThread OnWaitFormShown: Before StartWork");
          // Handlers run synchronously on the dialog's thread; an exception from them propagates
          // after the finally block has closed the dialog.
          StartWork(this, new StartWorkEventArgs(parameterStartWork));
          DmsRecorder.RecordInformation(
            Reasons.PresentationFeedback,
            WaitDialogModule.WaitDialogInSameThreadOnWaitFormShown,
            Namespace.TraceCategory,
            "SameThread OnWaitFormShown: After StartWork");
        }
        finally
        {
          DmsRecorder.RecordInformation(
            Reasons.PresentationFeedback,
            WaitDialogModule.WaitDialogInSameThreadOnWaitFormShown,
            Namespace.TraceCategory,
            "SameThread OnWaitFormShown: Finally close");

          // Closing in finally ensures ShowDialog in Show returns even when StartWork throws.
          Close();
        }
    }

    #endregion
  }
}
