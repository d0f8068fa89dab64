/*
 * Collects exceptions from faulted background tasks, traces them and announces them by message, so
 * that a caller can later poll how many occurred. General failures are queued and counted, while
 * transfer-ARP failures are only traced and announced with their own message. A ConcurrentQueue
 * holds them, so reporting and polling can run at the same time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using PeldeRel.Migration.Service.Interface;
using Torderel.Framework.Application;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Interface;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IExceptionsWorkItem))]
    public class ExceptionsWorkItem : WorkItemBase, IExceptionsWorkItem
    {
        private readonly ConcurrentQueue<AggregateException> ThrownExceptions =
            new();

        public void HandleExceptions(Task task)
        {
            // Tasks that are null or have no exception are ignored.
            if (task?.Exception == null)
            {
                return;
            }

            Tracer.Error("PeldeRel.Migration.Service", task.Exception);

            this.ThrownExceptions.Enqueue(task.Exception);

            this.SendMessage("LAN:/torderel/dms/migration/exception/thrown");
        }

        /// <summary>
        /// Not queued, so these failures never count towards GetExceptionCount.
        /// </summary>
        public void HandleTransferArpException(Task task)
        {
            if (task?.Exception == null)
            {
                return;
            }

            Tracer.Error("PeldeRel.Migration.Service", task.Exception);

            this.SendMessage("LAN:/torderel/dms/migration/exception/transferArpFailed");
        }

        [SuppressMessage("Design", "CA1024:Use properties where appropriate", Justification =
            "1. method has side effects " +
            "2. change breaks interface declaration")]
        public int GetExceptionCount()
        {
            // Drains the queue and returns how many exceptions were removed, so a second call
            // returns 0 unless new exceptions arrived in between.
            IList<AggregateException> aggregateExceptionsToBeDeleted = new List<AggregateException>();

            while (!this.ThrownExceptions.IsEmpty)
            {
                this.ThrownExceptions.TryDequeue(out var exception);

                aggregateExceptionsToBeDeleted.Add(exception);
            }

            return aggregateExceptionsToBeDeleted.Count;
        }
    }
}
