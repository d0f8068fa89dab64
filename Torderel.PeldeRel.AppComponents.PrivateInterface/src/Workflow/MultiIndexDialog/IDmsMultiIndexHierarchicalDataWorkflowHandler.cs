/*
 * The multi-index dialog's tree view hands the item the user chose to the work item.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog
{
    public interface IDmsMultiIndexHierarchicalDataWorkflowHandler
    {
        void SelectHierarchicalDataItem(MultiIndexHierarchicalDataItem dataItem);
    }
}
