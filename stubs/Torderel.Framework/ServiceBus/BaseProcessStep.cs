// Stand-in for the framework's crosscut process step: one step of a process, run by the crosscut service with the
// request's repository and result list.
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ServiceBus
{
    public abstract class BaseProcessStep : IDisposable
    {
        public WorkItem RootWorkItem { get; set; }

        public IRepository Repository { get; set; }

        public CurrentRequest CurrentRequest { get; set; }

        public void Execute(Acknowledgement ticket)
        {
            ExecuteInternal(ticket);
        }

        public void Rollback(Acknowledgement ticket)
        {
            RollbackInternal(ticket);
        }

        protected abstract void ExecuteInternal(Acknowledgement ticket);

        protected abstract void RollbackInternal(Acknowledgement ticket);

        public ServiceCollection Services => RootWorkItem.Services;

        protected static void TraceInformation(string format, params object[] args)
        {
            Tracer.Information(typeof(BaseProcessStep).Namespace, format, args);
        }

        protected static void TraceError(string format, params object[] args)
        {
            Tracer.Error(typeof(BaseProcessStep).Namespace, format, args);
        }

        public virtual void Dispose()
        {
        }
    }
}
