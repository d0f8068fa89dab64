/*
 * What the multi-index dialog asks of the work item that shows it: editing data, value groups, tree items and checks
 * per field, removing an entered value, and starting, cancelling and querying the indexing run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog
{
    public interface IDmsMultiIndexWorkflowHandler
    {
        void RequestInitialEditingInfo(MultiIndexField currentField);

        MultiIndexValueFieldGroup RequestFieldGroupForField(MultiIndexValueField valueField);

        MultiIndexHierarchicalDataItem RequestHierarchicalDataItemForField(MultiIndexField currentField, IBindingList hierarchicalData);

        MultiIndexField RequestFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem);

        bool ValidateFieldValueForField(MultiIndexField currentField, string fieldValue);

        bool RemoveValueField(MultiIndexValueField valueField);

        void ExecuteMultiIndexing(IReadOnlyCollection<MultiIndexValueField> valueFields);

        void CancelMultiIndexing();

        bool IsMultiIndexingRunning();
    }
}
