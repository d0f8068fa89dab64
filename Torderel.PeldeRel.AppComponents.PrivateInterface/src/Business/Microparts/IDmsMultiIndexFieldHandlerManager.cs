/*
 * Passes the multi-index dialog's requests on to the handler configured for each field.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    /// <summary>
    /// Every request carries the field it concerns, so choosing the configured handler for that
    /// field is the manager's job, not the caller's.
    /// </summary>
    public interface IDmsMultiIndexFieldHandlerManager
    {
        MultiIndexFieldEditingInfo RequestInitialEditingData(MultiIndexField field);

        MultiIndexFieldEditingInfo RequestInitialEditingDataByBrowsing(MultiIndexField field);

        MultiIndexFieldEditingInfo RequestResetInitialEditingData(MultiIndexField field);

        /// <summary>
        /// Unlike the other requests, this one starts from a MultiIndexValueField rather than a
        /// MultiIndexField.
        /// </summary>
        MultiIndexValueFieldGroup RequestFieldGroupForField(MultiIndexValueField field);

        MultiIndexHierarchicalDataItem RequestHierarchicalDataItemForField(MultiIndexField currentField, IBindingList hierarchicalData);

        /// <summary>
        /// This is the inverse of the request above: it goes from a chosen hierarchical data item
        /// back to a field, with the current field as context.
        /// </summary>
        MultiIndexField RequestFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem);

        bool ValidateFieldValueForField(MultiIndexField field, string fieldValue);

        void Reset();
    }
}
