/*
 * Factory for the wait-dialog variants. Each is created under a parent UIWorkItem, except the
 * NoDfl factory, which takes a plain parent form object. Same-thread factories return dialogs
 * driven by the StartWork event, own-thread factories return dialogs shown on a separate thread,
 * and the background-thread factory wraps a passed BackgroundWorker. Indeterminate factories take
 * a message but no step count, while the others take a max step count or a ProgressStyle.
 * WaitingDialogIsActive reports whether a wait dialog is currently active.
 */
using System.ComponentModel;

using Torderel.Framework.PresentationModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public interface
        IWaitDialogManager
    {
        bool WaitingDialogIsActive { get; }

        /// <summary>
        /// mit "Indeterminate" wird markiert, wenn den Warte-Hinweis-Fortschrittsbalken in der Titelleiste nicht angezeigt werden soll.
        /// </summary>
        /// <param name="message">Für dir Symoli-Warte-Fortschrittsbalken in der Titelleiste wird das Fensterfortschrittstexte der Topics verwendet.</param>
        IWaitDialogInSameThread CreateWaitDialogInSameThreadIndeterminate(UIWorkItem parent, string message);

        IWaitDialogInSameThread CreateWaitDialogInSameThread(UIWorkItem parent, string message, int max);

        /// <summary>
        /// supportCancel and disableParentWorkspace are boolean options for the new dialog; this
        /// overload sets a ProgressStyle instead of a message and a step count.
        /// </summary>
        IWaitDialogInSameThread CreateWaitDialogInSameThread(UIWorkItem parentWorkItem,
                                                             ProgressStyle progressStyle,
                                                             bool supportCancel,
                                                             bool disableParentWorkspace);

        IWaitDialogInSameThread CreateWaitDialogInSameThread(UIWorkItem parentWorkItem,
                                                             bool supportCancel,
                                                             bool disableParentWorkspace,
                                                             string message,
                                                             int max);

        /// <summary>
        /// delay is a nullable int, so null means no delay value was given;
        /// setInitialTextSizeForCancelBefore defaults to false in every own-thread factory.
        /// </summary>
        IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminate(UIWorkItem parent,
                                                                        bool supportCancel,
                                                                        bool disableParentWorkspace,
                                                                        int? delay,
                                                                        string message,
                                                                        bool setInitialTextSizeForCancelBefore = false);

        IWaitDialogInOwnThread CreateWaitDialogInOwnThread(UIWorkItem parent,
                                                           bool supportCancel,
                                                           bool disableParentWorkspace,
                                                           int? delay,
                                                           string message,
                                                           int max,
                                                           bool setInitialTextSizeForCancelBefore = false);

        /// <summary>
        /// Takes a plain object as parent instead of a UIWorkItem, matching ShowNoDfl on
        /// IWaitDialogInOwnThread, and also takes a maximumSteps count.
        /// </summary>
        IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminateNoDfl(object parentForm,
                                                                             bool supportCancel,
                                                                             bool disableParentWorkspace,
                                                                             int? delay,
                                                                             string message,
                                                                             int maximumSteps,
                                                                             bool setInitialTextSizeForCancelBefore = false);

        /// <summary>
        /// The only factory with a topMost flag, for a dialog kept above other windows.
        /// </summary>
        IWaitDialogInOwnThread CreateWaitDialogInOwnThread(UIWorkItem parentWorkItem,
                                                           ProgressStyle progressStyle,
                                                           bool supportCancel,
                                                           bool topMost,
                                                           bool disableParentWorkspace,
                                                           bool setInitialTextSizeForCancelBefore = false);

        /// <summary>
        /// Takes the BackgroundWorker the dialog follows and returns the background-thread variant
        /// with its Canceling and Canceled events.
        /// </summary>
        IWaitDialogForBackgroundThread CreateWaitDialogForBackgroundThread(UIWorkItem parentWorkItem,
                                                                           BackgroundWorker backgroundWorker,
                                                                           ProgressStyle progressStyle);

        /// <summary>
        /// Same parameters as CreateWaitDialogInOwnThreadIndeterminate, but returns a dialog with
        /// the sub-status line shown.
        /// </summary>
        IWaitDialogInOwnThread CreateWaitDialogInOwnThreadIndeterminateShowSubStatusText(UIWorkItem parent,
                                                                                         bool supportCancel,
                                                                                         bool disableParentWorkspace,
                                                                                         int? delay,
                                                                                         string message,
                                                                                         bool setInitialTextSizeForCancelBefore = false);
    }
}
