/*
 * Creates and preconfigures the client's wait dialogs and is registered as the IWaitDialogManager
 * service. The own-thread convenience methods build a WaitDialogInOwnThread, set its texts, step
 * count, sub-progress and optional delay, and show it before returning, so the caller receives a
 * running dialog that it has to close later. The same-thread methods build a
 * WaitDialogInSameThread but never show it, because its Show blocks and runs StartWork; the caller
 * wires StartWork and then calls Show. The overloads that take a ProgressStyle return a dialog
 * with no texts set that is not yet shown. When configuration or showing throws, the partly built
 * dialog is closed and the exception is rethrown.
 */
using System;
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;


namespace Torderel.PeldeRel.AppComponents.Presentation
{
  /// <summary>
  /// The Implementation for the <see cref="IWaitDialogManager" /> interface.
  /// </summary>
  [Service(typeof(IWaitDialogManager))]
  [DmsService(typeof(IWaitDialogManager))]
  public sealed class WaitDialogManager : IWaitDialogManager
  {
    #region IWaitDialogManager Members

    /// <summary>
    /// Gets a value indicating whether a waiting dialog is active.
    /// </summary>
    /// <value><c>true</c> if [waiting dialog is active]; otherwise, <c>false</c>.</value>
    public bool WaitingDialogIsActive => WaitDialogBase.WaitingDialogIsActive;

    /// <summary>
    /// Creates the wait dialog for method "RunWorkerAsync" inside the TORDEREL Framework with BackgroundWorker.
    /// That means: This waitdialog appears with no delay and must not be closed explizit.
    /// </summary>
    /// <param name="parentWorkItem">UI workitem under that the wait dialog has to host. Forms opened under this workitem are disabled.</param>
    /// <param name="backgroundWorker">BackgroundWorker that shall be observed.</param>
    /// <param name="progressStyle">Style of the progressbar in the waitdialog.</param>
    /// <returns></returns>
    public IWaitDialogForBackgroundThread CreateWaitDialogForBackgroundThread(UIWorkItem parentWorkItem, BackgroundWorker backgroundWorker, ProgressStyle progressStyle)
    {
      // All three arguments are checked before construction, and the dialog is returned as
      // constructed, with no further settings.
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(backgroundWorker, "backgroundWorker");
      Guard.ArgumentNotNull(progressStyle, "progressStyle");
      return new WaitDialogForBackgroundThread(parentWorkItem, backgroundWorker, progressStyle);
    }

    #region Create Methods IWaitDialogInOwnThread

    /// <summary>
    /// Creates a wait dialog shown in own thread with style <see cref="ProgressStyle.Procedures" /> and disabled workspace.
    /// Shows only the text in <see cref="IWaitDialog.StatusText" />. Disables the parent workspace. Be careful if there
    /// are multiple workspaces below that workitem. Normally there should ba just one form below this workitem. Supports
    /// setting the initial size of the dialog for canceling before it is displayed.
    /// </summary>
    /// <param name="parent">Parent workitem.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}.</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}</param>
    /// <param name="delay">Optional parameter. The waiting form is closed and shown again if the <param name="delay"/> is exceeded. Default is null.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.Title" /></param>
    /// <param name="setInitialTextSizeForCancelBefore">Set <see cref="IWaitDialog.InitialStatusTextSize" /> that the cancellation can be shown directly after going into cancel mode.</param>
    /// <returns>New instance.</returns>
    public IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminate(
      UIWorkItem parent,
      bool supportCancel,
      bool disableParentWorkspace,
      int? delay,
      string message,
      bool setInitialTextSizeForCancelBefore = false)
    {
      // Declared outside the try so the catch can close a dialog that was constructed but then
      // failed during configuration or Show.
      IWaitDialogInOwnThread waitDialogInOwnThread = null;
      // Checked before the try, so a null parent throws while there is still nothing to close.
      Guard.ArgumentNotNull(parent, "parent");
      try
      {
        // Procedures style with TopMost off (the fourth argument); cancel support and parent
        // disabling come from the caller.
        waitDialogInOwnThread = new WaitDialogInOwnThread(
          parent,
          ProgressStyle.Procedures,
          supportCancel,
          false,
          disableParentWorkspace);
        waitDialogInOwnThread.ShowWaitSymbol = false;
        waitDialogInOwnThread.StatusText = message;
        // The message goes into both StatusText and Title.
        waitDialogInOwnThread.Title = message;
        // The sub-progress text and bar are switched off, so only the main status line shows.
        waitDialogInOwnThread.ShowSubProgressText = false;
        waitDialogInOwnThread.SubProgressStyle = ProgressStyle.None;
        waitDialogInOwnThread.ShowWaitSymbol = false;

        // Applied before Show so the enlarged text area is in place from the first display.
        if (setInitialTextSizeForCancelBefore)
          SetInitialTextSizeForCancelBefore(waitDialogInOwnThread);
        
        // Only a given delay overrides the dialog's Delay; null keeps the dialog's own value.
        if (delay != null)
          waitDialogInOwnThread.Delay = (int)delay;

        // Shown here, so the caller gets a dialog already running and must close it when the work
        // ends.
        waitDialogInOwnThread.Show();
      }
      catch (Exception)
      {
        // Closes any dialog created before the failure, then rethrows the original exception with
        // its stack intact.
        waitDialogInOwnThread?.Close();
        throw;
      }

      return waitDialogInOwnThread;
    }

    /// <summary>
    /// Creates a wait dialog shown in own thread with style <see cref="ProgressStyle.Steps" /> and disabled workspace.
    /// Shows the text in <see cref="IWaitDialog.StatusText" />, in a text box under the progressbar (<see cref="IWaitDialog.SubStatusText" />)
    /// and the progress bar just with steps. Disables the parent workspace. Be careful if there are multiple workspaces below that workitem.
    /// Normally there should ba just one form below this workitem. Supports setting the initial size of the dialog for canceling before it is displayed.
    /// </summary>
    /// <param name="parent">Parent workitem.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}.</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}</param>
    /// <param name="delay">Optional parameter. The waiting form is closed and shown again if the <param name="delay"/> is exceeded. Default is null.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.Title" /></param>
    /// <param name="max">Max steps for progress bar.</param>
    /// <param name="setInitialTextSizeForCancelBefore">Set <see cref="IWaitDialog.InitialStatusTextSize" /> that the cancellation can be shown directly after going into cancel mode.</param>
    /// <returns>New instance.</returns>
    public IWaitDialogInOwnThread CreateWaitDialogInOwnThread(
      UIWorkItem parent,
      bool supportCancel,
      bool disableParentWorkspace,
      int? delay,
      string message,
      int max,
      bool setInitialTextSizeForCancelBefore = false)
    {
      IWaitDialogInOwnThread waitDialogInOwnThread = null;
      Guard.ArgumentNotNull(parent, "parent");
      try
      {
        // Steps style, so progress is expressed as CurrentStep out of MaximumSteps.
        waitDialogInOwnThread = new WaitDialogInOwnThread(
          parent,
          ProgressStyle.Steps,
          supportCancel,
          false,
          disableParentWorkspace);
        waitDialogInOwnThread.ShowWaitSymbol = false;
        waitDialogInOwnThread.StatusText = message;
        waitDialogInOwnThread.Title = message;
        waitDialogInOwnThread.ShowSubProgressText = false;
        waitDialogInOwnThread.SubProgressStyle = ProgressStyle.None;
        // Counting starts at step 0 of max; for example, max 5 means the caller raises CurrentStep
        // up to 5 as steps finish.
        waitDialogInOwnThread.MaximumSteps = max;
        waitDialogInOwnThread.CurrentStep = 0;
        // The message also becomes CurrentStepDefaultStatusMessage, which the indeterminate
        // variant does not set.
        waitDialogInOwnThread.CurrentStepDefaultStatusMessage = message;

        if (setInitialTextSizeForCancelBefore)
          SetInitialTextSizeForCancelBefore(waitDialogInOwnThread);

        if (delay != null)
          waitDialogInOwnThread.Delay = (int)delay;

          waitDialogInOwnThread.Show();
      }
      catch (Exception)
      {
        waitDialogInOwnThread?.Close();
        throw;
      }

      return waitDialogInOwnThread;
    }

    /// <summary>
    /// Creates a wait dialog (deliberately called "NoDfl") shown in own thread with style <see cref="ProgressStyle.NoProgressStyle" /> and disabled workspace.
    /// It is possible to send a TORDEREL request. Shows only the text in <see cref="IWaitDialog.StatusText" />.
    /// Disables the parent workspace. Be careful if there are multiple workspaces below that workitem.
    /// Normally there should ba just one form below this workitem. Supports
    /// setting the initial size of the dialog for canceling before it is displayed.
    /// </summary>
    /// <param name="parentForm">The parent form. If null, MainForm is taken.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}.</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}</param>
    /// <param name="delay">Optional parameter. The waiting form is closed and shown again if the <param name="delay"/> is exceeded. Default is null.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.Title" /></param>
    /// <param name="maximumSteps">The max. number of steps</param>
    /// <param name="setInitialTextSizeForCancelBefore">Set <see cref="IWaitDialog.InitialStatusTextSize" /> that the cancellation can be shown directly after going into cancel mode.</param>
    /// <returns>New instance.</returns>
    public IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminateNoDfl(
      object parentForm,
      bool supportCancel,
      bool disableParentWorkspace,
      int? delay,
      string message,
      int maximumSteps,
      bool setInitialTextSizeForCancelBefore = false)
    {
      // No argument check here: parentForm may be null, and the dialog is built without any work
      // item.
      IWaitDialogInOwnThread waitDialogInOwnThread = null;
      try
      {
        // The work item is null; the owner is passed to ShowNoDfl as an untyped object.
        waitDialogInOwnThread = new WaitDialogInOwnThread(
          null,
          ProgressStyle.NoProgressStyle,
          supportCancel,
          false,
          disableParentWorkspace);

        waitDialogInOwnThread.ShowWaitSymbol = false;
        waitDialogInOwnThread.StatusText = message;
        waitDialogInOwnThread.Title = message;
        waitDialogInOwnThread.ShowSubProgressText = false;
        waitDialogInOwnThread.SubProgressStyle = ProgressStyle.None;
        waitDialogInOwnThread.ShowWaitSymbol = false;
        waitDialogInOwnThread.MaximumSteps = maximumSteps;

        if (setInitialTextSizeForCancelBefore)
          SetInitialTextSizeForCancelBefore(waitDialogInOwnThread);

        if (delay != null)
          waitDialogInOwnThread.Delay = (int)delay;

        // Shown through ShowNoDfl with the caller's parentForm instead of the parameterless Show
        // used by the other variants.
        waitDialogInOwnThread.ShowNoDfl(parentForm);
      }
      catch (Exception)
      {
        waitDialogInOwnThread?.Close();
        throw;
      }

      return waitDialogInOwnThread;
    }

    /// <summary>
    /// Creates a wait dialog shown in own thread.
    /// </summary>
    /// <param name="parentWorkItem">UI workitem under that the wait dialog has to host. Forms opened under this workitem are disabled.</param>
    /// <param name="progressStyle">Style of the progressbar in the waitdialog.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}</param>
    /// <param name="topMost">If Form.TopMost property is set to <c>true</c>{<c>true</c>}</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}</param>
    /// <param name="setInitialTextSizeForCancelBefore">Set <see cref="IWaitDialog.InitialStatusTextSize" /> that the cancellation can be shown directly after going into cancel mode.</param>
    /// <returns>新しくインスタンスが作成され返されます。</returns>
    public IWaitDialogInOwnThread CreateWaitDialogInOwnThread(
      UIWorkItem parentWorkItem,
      ProgressStyle progressStyle,
      bool supportCancel,
      bool topMost,
      bool disableParentWorkspace,
      bool setInitialTextSizeForCancelBefore = false)
    {
      // Returns a dialog that is not shown and has no texts or steps set; apart from the optional
      // text size, the caller sets everything and calls Show.
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(progressStyle, "progressStyle");
      var waitDialogInOwnThread = new WaitDialogInOwnThread(parentWorkItem, progressStyle, supportCancel, topMost,
        disableParentWorkspace);
      if (setInitialTextSizeForCancelBefore)
        SetInitialTextSizeForCancelBefore(waitDialogInOwnThread);

      return waitDialogInOwnThread;
    }

    /// <summary>
    /// Creates a wait dialog for progress steps shown in own thread with style <see cref="ProgressStyle.Procedures" /> and disabled workspace.
    /// Shows the text in <see cref="IWaitDialog.StatusText" />, in a text box under the progressbar (<see cref="IWaitDialog.SubStatusText" />).
    /// Disables the parent workspace. Be careful if there are multiple workspaces below that workitem. Normally there should be just one form below this workitem.
    /// Supports setting the initial size of the dialog for canceling before it is displayed.
    /// </summary>
    /// <param name="parent">The parent work item.</param>
    /// <param name="supportCancel">If support for cancel button and button showing is activated.</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}</param>
    /// <param name="delay">Optional parameter. The waiting form is closed and shown again if the <param name="delay"/> is exceeded. Default is null.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.Title" /></param>
    /// <param name="setInitialTextSizeForCancelBefore">Set <see cref="IWaitDialog.InitialStatusTextSize" /> that the cancellation can be shown directly after going into cancel mode.</param>
    /// <returns></returns>
    public IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminateShowSubStatusText(
      UIWorkItem parent,
      bool supportCancel,
      bool disableParentWorkspace,
      int? delay,
      string message,
      bool setInitialTextSizeForCancelBefore = false)
    {
      IWaitDialogInOwnThread waitDialogInOwnThread = null;
      Guard.ArgumentNotNull(parent, "parent");
      try
      {
        waitDialogInOwnThread = new WaitDialogInOwnThread(
          parent,
          ProgressStyle.Procedures,
          supportCancel,
          false,
          disableParentWorkspace);
        waitDialogInOwnThread.ShowWaitSymbol = false;
        waitDialogInOwnThread.StatusText = message;
        waitDialogInOwnThread.Title = message;
        waitDialogInOwnThread.StatusText = message;
        // Differs from the indeterminate variant only here: SubStatusText is displayed, while
        // SubProgressStyle stays None, so no second bar appears.
        waitDialogInOwnThread.ShowSubProgressText = true;
        waitDialogInOwnThread.SubProgressStyle = ProgressStyle.None;

        if (setInitialTextSizeForCancelBefore)
          SetInitialTextSizeForCancelBefore(waitDialogInOwnThread);

        if (delay != null)
          waitDialogInOwnThread.Delay = (int)delay;
        
        // Shown before returning; the caller closes it when the work ends.
        waitDialogInOwnThread.Show();
      }
      catch (Exception)
      {
        waitDialogInOwnThread?.Close();
        throw;
      }

      return waitDialogInOwnThread;
    }

    /// <summary>
    /// Setting the <see cref="IWaitDialog.InitialStatusTextSize" /> for canceling before it is displayed. With that setting enlarged in size,
    /// you don't have to wait that the text is 'cancelling' until the form is shown next. But next time, for other texts it may be too small again.
    /// </summary>
    /// <param name="waitDialog">The wait dialog.</param>
    private static void SetInitialTextSizeForCancelBefore(IWaitDialogInOwnThread waitDialog)
    {
      // A null dialog is ignored.
      if (waitDialog == null)
        return;

      // Widens the text area by 10 and fixes its height at 70 regardless of the previous height;
      // an initial 250 x 40 becomes 260 x 70, and each further call widens it by another 10.
      waitDialog.InitialStatusTextSize = new System.Drawing.Size(waitDialog.InitialStatusTextSize.Width + 10, 70);
    }

    #endregion

    #region Create Methods IWaitDialogInSameThread

    /// <summary>
    /// Creates a wait dialog shown in same thread with style <see cref="ProgressStyle.Procedures" /> and disabled workspace.
    /// Shows only the text in <see cref="IWaitDialog.StatusText" />.
    /// </summary>
    /// <param name="parent">Parent workitem.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.CurrentStepDefaultStatusMessage" /></param>
    /// <returns>New instance.</returns>
    public IWaitDialogInSameThread CreateWaitDialogInSameThreadIndeterminate(UIWorkItem parent, string message)
    {
      // Never shown here, because same-thread Show blocks and runs StartWork; the caller attaches
      // StartWork and then calls Show.
      IWaitDialogInSameThread waitDialog = null;
      Guard.ArgumentNotNull(parent, "parent");
      try
      {
        // Cancel is off and parent disabling is on (the last argument).
        waitDialog = new WaitDialogInSameThread(parent, ProgressStyle.Procedures, false, true);
        waitDialog.ShowWaitSymbol = false;
        waitDialog.CurrentStep = 0;
        // This same-thread variant alone hides the title bar, and it sets no Title.
        waitDialog.ShowTitleBar = false;
        waitDialog.StatusText = message;
        waitDialog.ShowSubProgressText = false;
        waitDialog.SubProgressStyle = ProgressStyle.None;
      }
      catch (Exception)
      {
        // Closes the unshown dialog if a property setter threw, then rethrows.
        waitDialog?.Close();
        throw;
      }

      return waitDialog;
    }

    /// <summary>
    /// Creates a wait dialog shown in same thread with style <see cref="ProgressStyle.Steps" /> and disabled workspace.
    /// Shows the text in <see cref="IWaitDialog.StatusText" />, in a text box under the progressbar (<see cref="IWaitDialog.SubStatusText" />)
    /// and the progress bar just with steps. Disables the parent workspace. Be careful if there are multiple workspaces below that workitem.
    /// Normally there should ba just one form below this workitem. 
    /// </summary>
    /// <param name="parent">Parent workitem.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.CurrentStepDefaultStatusMessage" /></param>
    /// <param name="max">Max steps for progress bar.</param>
    /// <returns>New instance.</returns>
    public IWaitDialogInSameThread CreateWaitDialogInSameThread(UIWorkItem parent, string message, int max)
    {
      IWaitDialogInSameThread waitDialog = null;
      Guard.ArgumentNotNull(parent, "parent");
      try
      {
        // Steps style with cancel off and parent disabling on; unlike the overload that takes
        // supportCancel, it leaves Title unset.
        waitDialog = new WaitDialogInSameThread(parent, ProgressStyle.Steps, false, true);
        waitDialog.ShowWaitSymbol = false;
        waitDialog.CurrentStep = 0;
        waitDialog.MaximumSteps = max;
        // The message serves as both the default step message and StatusText.
        waitDialog.CurrentStepDefaultStatusMessage = message;
        waitDialog.StatusText = message;
        waitDialog.ShowSubProgressText = false;
        waitDialog.SubProgressStyle = ProgressStyle.None;
      }
      catch (Exception)
      {
        waitDialog?.Close();
        throw;
      }

      return waitDialog;
    }

    /// <summary>
    /// Creates a wait dialog shown in same thread. The style must be given.
    /// </summary>
    /// <param name="parentWorkItem">UI workitem under that the wait dialog has to host. Forms opened under this workitem are disabled.</param>
    /// <param name="progressStyle">Style of the progressbar in the waitdialog.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}.</param>
    /// <returns>新しくインスタンスが作成され返されます。</returns>
    public IWaitDialogInSameThread CreateWaitDialogInSameThread(
      UIWorkItem parentWorkItem,
      ProgressStyle progressStyle,
      bool supportCancel,
      bool disableParentWorkspace)
    {
      // Builds the dialog with the caller's flags only; it has no texts or step defaults and is
      // not shown.
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(progressStyle, "progressStyle");
      return new WaitDialogInSameThread(parentWorkItem, progressStyle, supportCancel, disableParentWorkspace);
    }

    /// <summary>
    /// Creates a wait dialog shown in same thread. Style is <see cref="ProgressStyle.Steps" />. Showing cancel button must be set additionally.
    /// </summary>
    /// <param name="parentWorkItem">UI workitem under that the wait dialog has to host. Forms opened under this workitem are disabled.</param>
    /// <param name="supportCancel">If support for cancel button and its displaying{<c>true</c>}</param>
    /// <param name="disableParentWorkspace">If parents form Enabled property can be set to <c>false</c>{<c>true</c>}.</param>
    /// <param name="message">The message that is shown on the form. Normally it is the <see cref="IWaitDialog.StatusText" /> but also set for backward compatibility a <see cref="IWaitDialog.Title" /></param>
    /// <param name="max">Max steps for progress bar.</param>
    /// <returns></returns>
    public IWaitDialogInSameThread CreateWaitDialogInSameThread(
      UIWorkItem parentWorkItem,
      bool supportCancel,
      bool disableParentWorkspace,
      string message,
      int max)
    {
      IWaitDialogInSameThread waitDialog = null;
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      try
      {
        // Steps style with caller-chosen cancel and disable flags; the message fills the default
        // step message, StatusText and Title.
        waitDialog = new WaitDialogInSameThread(parentWorkItem, ProgressStyle.Steps, supportCancel,
          disableParentWorkspace);
        waitDialog.ShowWaitSymbol = false;
        waitDialog.CurrentStep = 0;
        waitDialog.MaximumSteps = max;
        waitDialog.CurrentStepDefaultStatusMessage = message;
        waitDialog.StatusText = message;
        waitDialog.Title = message;
        waitDialog.ShowSubProgressText = false;
        waitDialog.SubProgressStyle = ProgressStyle.None;
      }
      catch (Exception)
      {
        // Closes the dialog, which was never shown, and rethrows the original exception.
        waitDialog?.Close();
        throw;
      }

      return waitDialog;
    }

    #endregion

    #endregion
  }
}
