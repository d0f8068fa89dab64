// Stand-in for the framework's process work item: a work item the service bus reaches by its type name, whose subclass
// chains the process steps (AddProcessSteps) behind the first step; AppendStep links one step after another.
namespace Torderel.Framework.ServiceBus
{
    using Torderel.Framework.Collections;
    using Torderel.Framework.WorkItemModel;

    public abstract class BaseProcessWorkItem : WorkItem
    {
        protected ITypeCatalog TypeCatalog => this.Services.Get<ITypeCatalog>(true);

        /// <summary>The chain's first step after BuildProcess; the subclass appends its steps behind it.</summary>
        public IProcessStep FirstStep { get; private set; }

        public IProcessStep BuildProcess(IProcessStep firstStep)
        {
            this.FirstStep = firstStep;
            this.AddProcessSteps(firstStep);
            return firstStep;
        }

        protected abstract IProcessStep AddProcessSteps(IProcessStep firstStep);

        protected IProcessStep AppendStep(IProcessStep previousStep, IProcessStep nextStep)
        {
            if (previousStep != null)
            {
                previousStep.NextStep = nextStep;
            }

            return nextStep;
        }
    }
}
