// Stand-in for the framework's service bus. A process is a BaseProcessWorkItem registered in the type catalog under the
// process name: the bus builds it as a child of the root work item, runs its steps with the request data and answers
// Success when they ran; a process or step that is not registered here
// (the app launcher's steps belong to the app launcher, which this machine lacks) is answered with Failure and its reason.
namespace Torderel.Framework.ServiceBus
{
    using System;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    internal sealed class TorderelServiceBus : ITorderelServiceBus
    {
        private readonly WorkItem rootWorkItem;

        public TorderelServiceBus([ServiceDependency] WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem.RootWorkItem;
        }

        public void ExecuteProcess(string processName, object data) => this.ExecuteProcessSynchron(processName, data);

        public Acknowledgement ExecuteProcessSynchron(string processName, object data)
        {
            var answer = new Acknowledgement();
            try
            {
                var processType = this.rootWorkItem.Services.Get<ITypeCatalog>(true).GetRegisteredType(processName);
                if (processType == null || !typeof(BaseProcessWorkItem).IsAssignableFrom(processType))
                {
                    throw new InvalidOperationException("No process is registered under " + processName);
                }

                var process = (BaseProcessWorkItem)this.rootWorkItem.WorkItems.AddNew(processType);
                process.ExecuteProcess(data);
            }
            catch (Exception ex)
            {
                Tracer.Error(typeof(TorderelServiceBus).Namespace, ex);
                answer.MessageType = AcknowledgeType.Failure;
                answer.Message = ex.Message;
            }

            return answer;
        }
    }
}
