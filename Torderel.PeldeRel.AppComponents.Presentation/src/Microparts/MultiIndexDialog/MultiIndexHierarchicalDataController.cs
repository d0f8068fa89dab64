/*
 * Mirrors two shared state entries, the presentation info and the dialog's binding list, into
 * properties and raises PropertyChanged so the view can redraw. The state-change handlers run on
 * the UI thread and copy each new value in through the property setters, which fire the
 * notification. The item the user picks in the view goes back out through the workflow handler.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.EventModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkflowModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public sealed class MultiIndexHierarchicalDataController : MicropartBaseController
    {
        /// <summary>
        /// These property names are passed to FirePropertyChanged, and the view compares against
        /// them ordinally, so they must match exactly.
        /// </summary>
        internal const string PropertyPresentationInfo = @"PresentationInfo";
        internal const string PropertyHierarchicalData = @"HierarchicalData";

        private MultiIndexHierarchicalDataPresentationInfo _presentationInfo;
        private IBindingList _hierarchicalData;

        [State(@"Microparts.PresentationInfo")]
        public MultiIndexHierarchicalDataPresentationInfo PresentationInfo
        {
            get => _presentationInfo;
            set
            {
                _presentationInfo = value;
                FirePropertyChanged(PropertyPresentationInfo);
            }
        }

        [State(@"Microparts.State.DialogData")]
        public IBindingList HierarchicalData
        {
            get => _hierarchicalData;
            set
            {
                // A null list is stored but raises no notification, so the grid keeps showing the
                // previous list.
                _hierarchicalData = value;
                if (_hierarchicalData != null)
                {
                    FirePropertyChanged(PropertyHierarchicalData);
                }
            }
        }

        [StateChanged("Microparts.PresentationInfo", ThreadOption.UserInterface)]
        public void OnPresentationInfoChanged(object sender,  StateChangedEventArgs stateArgs)
        {
            if (stateArgs != null)
            {
                // The as-cast yields null for a value of any other type; the setter still
                // notifies, and the view ignores a null presentation info.
                PresentationInfo = stateArgs.NewValue as MultiIndexHierarchicalDataPresentationInfo;
            }
        }

        [StateChanged("Microparts.State.DialogData", ThreadOption.UserInterface)]
        public void OnChanged(object sender,  StateChangedEventArgs stateArgs)
        {
            if (stateArgs != null)
            {
                HierarchicalData = stateArgs.NewValue as IBindingList;
            }
        }

        internal void SelectionHierarchicalDataItem(MultiIndexHierarchicalDataItem dataItem)
        {
            // Hands the chosen item to the workflow handler registered for this dialog.
            AsWorkflowHandler<IDmsMultiIndexHierarchicalDataWorkflowHandler>()
                .SelectHierarchicalDataItem(dataItem);
        }
    }
}
