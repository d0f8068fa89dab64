/*
 * Attaches a continuation to a task that shows an exception dialog on the UI thread when the task
 * faulted, and does nothing otherwise.
 */
using System.Threading.Tasks;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    /// <summary>
    /// Task extensions for MigrationWizard.
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        /// Give a task exception handling. If the task ended with an exception it does a ShowException dialog.
        /// </summary>
        /// <param name="task">Task</param>
        public static void ContinueWithExceptionHandling(this Task task)
        {
            Guard.ArgumentNotNull(task, nameof(task));

            // FromCurrentSynchronizationContext captures the caller's context, so this must be
            // called on a thread that has one, such as the UI thread; otherwise it throws
            // InvalidOperationException.
            task.ContinueWith(t =>
                {
                    // Exception is non-null only for a faulted task, so completed or cancelled
                    // tasks show no dialog. t and task refer to the same task here.
                    if (t.Exception != null)
                        ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", task.Exception);
                },
                TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
