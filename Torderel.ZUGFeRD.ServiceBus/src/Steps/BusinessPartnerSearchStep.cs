/*
 * Runs as a pipeline step that fetches the singular InputInfo from the repository when executed
 * and does nothing on rollback.
 */
using Torderel.Framework.ServiceBus;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.ServiceBus;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(BusinessPartnerSearchStep))]
    public class BusinessPartnerSearchStep : BaseProcessStep
    {
        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            var info = Repository.GetSingularContent<InputInfo>();
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }
    }
}
