/*
 * Common contract for a wait dialog with a title, a main status line with its own step progress,
 * an optional sub-status line with a second progress, and a cancellation token for the running
 * work. The same-thread, own-thread and background-worker variants extend it, and
 * IWaitDialogManager creates them. Callers set texts and step ranges, call Show, move CurrentStep
 * or SubCurrentStep as the work advances, and call Close at the end.
 */
using System.Drawing;
using System.Threading;

using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public interface
        IWaitDialog
    {
        object PlatformObject { get; }
        Point StartLocation { get; set; }

        bool CenterScreen { get; set; }

        /// <summary>
        /// Legt den Text der Titelzeile des Wartedialogs fest.
        /// </summary>
        string Title { get; set; }

        bool ShowWaitSymbol { get; set; }
        bool ShowTitleBar { get; set; }
        string StatusText { get; set; }
        bool StatusTextBold { get; set; }
        /// <summary>
        /// in case of slanting initialStatusText in global status ("first" item) icon height has to be taken into account; in case of slanting last_item icon height has to be taken into account if ParentWindow is set. Allow to set size of link label only if StatusTextIsLink.
        /// </summary>
        Size InitialStatusTextSize { get; set; }
        /// <summary>
        /// The main bar runs from MinimumSteps to MaximumSteps; with 0 and 10, a CurrentStep of 5
        /// sits at the midpoint. The Sub properties give the second bar its own range in the same
        /// way.
        /// </summary>
        int MaximumSteps { get; set; }
        int MinimumSteps { get; set; }
        int CurrentStep { get; set; }
        /// <summary>
        /// in case of slanting initialStatusText in global status ("first" item) height has to be extended to icon height and a linklabel has to be used.
        /// </summary>
        string CurrentStepDefaultStatusMessage { get; set; }
        /// <summary>
        /// Get-only token that the running work can check to stop early once cancellation is
        /// requested.
        /// </summary>
        CancellationToken CancellationToken { get; }
        bool ShowSubProgressText { get; set; }
        ProgressStyle SubProgressStyle { get; set; }
        string SubStatusText { get; set; }
        bool SubStatusTextBold { get; set; }
        /// <summary>
        /// in case of slanting initialStatusText in global status ("first" item) icon height has to be taken into account; in case of slanting last_item icon height has to be taken into account if ParentWindow is set. Allow to set size of link label only if SubStatusTextIsLink.
        /// </summary>
        Size InitialSubStatusTextSize { get; set; }
        int SubMaximumSteps { get; set; }
        int SubMinimumSteps { get; set; }
        int SubCurrentStep { get; set; }
        /// <summary>
        /// in case of slanting initialStatusText in global status ("first" item) height has to be extended to icon height and a linklabel has to be used.
        /// </summary>
        string SubCurrentStepDefaultStatusMessage { get; set; }
        void Show();
        void Show(IShellWorkspace parentShellWorkspace);
        void Close();

        void RefreshUI();

        /// <summary>
        /// Settable flag deciding whether the parent form is activated again when the dialog
        /// closes.
        /// </summary>
        bool ActivateParentFormOnClose { get; set; }
    }
}
