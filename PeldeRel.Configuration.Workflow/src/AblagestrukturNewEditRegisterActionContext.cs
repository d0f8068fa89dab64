/*
 * Forwards two view actions, identified by their ActionTarget ids, to SaveChanges and CloseForm on
 * the injected new/edit register work item. The null checks turn either action into a no-op when no
 * work item was injected.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Configuration.Workflow
{
    [ActionContext("WorkItem")]
    public sealed class AblagestrukturNewEditRegisterActionContext
    {
        private readonly AblagestrukturNewEditRegisterWorkItem workItem;

        /// <summary>
        /// The work item comes from the service container; it can be null, which the null checks in
        /// both methods guard against.
        /// </summary>
        public AblagestrukturNewEditRegisterActionContext([ServiceDependency]AblagestrukturNewEditRegisterWorkItem workItem)
        {
            this.workItem = workItem;
        }
        [ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturNewEditRegisterSaveChangesAction")]
        public void SaveChanges()
        {
            if (workItem != null)
            {
                workItem.SaveChanges();
            }
        }
        [ActionTarget("PeldeRel.Configuration.Presentation.AblagestrukturNewEditRegisterCloseAction")]
        public void CloseForm()
        {
            if (workItem != null)
            {
                workItem.CloseForm();
            }
        }
    }
}
