/*
 * Wait dialog tied to a background worker, with an object parameter for the worker. Canceling uses
 * CancelEventHandler, so a handler can set Cancel to veto the request; Canceled follows as a plain
 * event.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public interface
        IWaitDialogForBackgroundThread : IWaitDialog
    {
        object ParameterBackgroundWorker { get; set; }

        event CancelEventHandler Canceling;
        event System.EventHandler Canceled;
    }
}
