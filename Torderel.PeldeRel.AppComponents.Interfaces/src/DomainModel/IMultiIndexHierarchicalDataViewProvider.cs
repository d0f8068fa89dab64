/*
 * Contract for showing hierarchical data for a multi-index field, passed as an IBindingList, and
 * for mapping a chosen data item back to the field it belongs to.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public interface IMultiIndexHierarchicalDataViewProvider
    {
        MultiIndexHierarchicalDataItem RequestHierarchicalDataView(MultiIndexField field, IBindingList hierarchicalData, MultiIndexHierarchicalDataPresentationInfo presentationInfo);
        MultiIndexField RequestFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem);
    }
}
