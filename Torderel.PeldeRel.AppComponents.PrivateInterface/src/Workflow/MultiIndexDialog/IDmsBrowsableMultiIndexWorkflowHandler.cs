/*
 * The multi-index dialog's browsing requests: editing data of a field found by browsing, and resetting it.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog
{
    public interface IDmsBrowsableMultiIndexWorkflowHandler
    {
        void RequestInitialEditingInfoByBrowsing(MultiIndexField currentField);

        void RequestResetInitialEditingDataForBrowsing(MultiIndexField currentField);
    }
}
