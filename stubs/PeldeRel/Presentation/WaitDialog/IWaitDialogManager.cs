// Stand-in for the new DMS's wait dialog manager: runs an action while a wait dialog shows its progress.
namespace PeldeRel.Presentation.WaitDialog
{
    using System;

    public interface IWaitDialogManager
    {
        /// <summary>Runs the action with the dialog and the parameters; an exception of the action reaches the caller.</summary>
        void RunAction<T>(string title, string statusText, bool supportCancel, ProgressStyle progressStyle, bool topMost, int maximumSteps, Action<IWaitDialog, T> action, T parameters);
    }
}
