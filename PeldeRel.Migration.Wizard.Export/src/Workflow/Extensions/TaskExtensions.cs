/*
 * Attaches a continuation that shows a faulted task's exception to the user.
 */
using System.Threading.Tasks;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
   public static class TaskExtensions
   {
      public static void ContinueWithExceptionHandling(this Task task)
      {
         Guard.ArgumentNotNull(task, nameof(task));

         // Runs on the caller's synchronization context, so call this from the UI thread; with no
         // context, FromCurrentSynchronizationContext throws.
         task.ContinueWith(t =>
         {
            if (t.Exception != null)
               ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", task.Exception);
         }, TaskScheduler.FromCurrentSynchronizationContext());
      }
   }
}
