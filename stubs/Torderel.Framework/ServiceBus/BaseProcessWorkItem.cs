// Stand-in for the vendor framework's process work item: a work item whose process is a chain of steps that the
// derived class assembles (AddProcessSteps, AppendStep); ExecuteProcess runs them in order with the request data.
namespace Torderel.Framework.ServiceBus
{
    using Torderel.Framework.Collections;
    using Torderel.Framework.WorkItemModel;

    public abstract class BaseProcessWorkItem : WorkItem
    {
        protected ITypeCatalog TypeCatalog => this.Services.Get<ITypeCatalog>();

        protected abstract IProcessStep AddProcessSteps(IProcessStep firstStep);

        /// <summary>Appends the step after the last step of the chain beginning with firstStep; returns the appended step.</summary>
        protected IProcessStep AppendStep(IProcessStep firstStep, IProcessStep step)
        {
            var last = firstStep;
            while (last.Next != null)
            {
                last = last.Next;
            }

            last.Next = step;
            return step;
        }

        /// <summary>Runs the steps the derived class appends to the process's start, in order.</summary>
        public void ExecuteProcess(object data)
        {
            var start = new StartStep();
            this.AddProcessSteps(start);
            for (var step = start.Next; step != null; step = step.Next)
            {
                step.Execute(data);
            }
        }

        private sealed class StartStep : IProcessStep
        {
            public IProcessStep Next { get; set; }

            public void Execute(object data)
            {
            }
        }
    }
}
