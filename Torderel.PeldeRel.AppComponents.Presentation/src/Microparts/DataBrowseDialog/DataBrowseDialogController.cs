/*
 * Mirrors three shared state entries (grid data, filter text and record count message) into
 * bindable properties, and forwards refresh and row selection to the work item. StateChanged
 * handlers run on the UI thread and copy each new non-null value in. The grid data and count
 * setters then raise notification under the same state key, but Filter raises none. RefreshView
 * sends the current Filter, so the filter must arrive before a refresh.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DataBrowseDialog;
using Torderel.Framework.EventModel;
using Torderel.Framework.StateModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog
{
    public sealed class DataBrowseDialogController : MicropartBaseController
    {
        private object _dataBrowseGridData;

        [State("Microparts.DataBrowsing.GridDataBinding")]
        public object DataBrowseGridData
        {
            get
            {
                return _dataBrowseGridData;
            }

            set
            {
                _dataBrowseGridData = value;
                FirePropertyChanged("Microparts.DataBrowsing.GridDataBinding");
            }
        }

        [StateChanged("Microparts.DataBrowsing.GridDataBinding", ThreadOption.UserInterface)]
        public void OnDataBrowseChanged(object sender, StateChangedEventArgs e)
        {
            // A null new value is ignored, so clearing the state leaves the last grid data in
            // place.
            if (e?.NewValue != null)
            {
                DataBrowseGridData = e.NewValue;
            }
        }

        [State("Microparts.DataBrowsing.Filter")]
        public string Filter { get; set; }

        private string _dataCountMessage;

        [State("Microparts.DataBrowsing.DataCount")]
        public string DataCountMessage
        {
            get
            {
                return _dataCountMessage;
            }

            set
            {
                _dataCountMessage = value;
                FirePropertyChanged("Microparts.DataBrowsing.DataCount");
            }
        }

        [StateChanged("Microparts.DataBrowsing.Filter", ThreadOption.UserInterface)]
        public void OnFilterChanged(object sender, StateChangedEventArgs e)
        {
            if (e?.NewValue != null)
            {
                // A non-null value that is not a string becomes null through the as cast.
                Filter = e.NewValue as string;
            }
        }

        [StateChanged("Microparts.DataBrowsing.DataCount", ThreadOption.UserInterface)]
        public void OnDataCountMessageChanged(object sender, StateChangedEventArgs e)
        {
            if (e?.NewValue != null)
            {
                DataCountMessage = e.NewValue as string;
            }
        }

        public void RefreshView()
        {
            ((IDataBrowseWorkitem)this.WorkItem).RefreshData(Filter);
        }

        /// <summary>
        /// The row object is passed on unchanged; the cast throws InvalidCastException if the work
        /// item does not implement IDataBrowseWorkitem.
        /// </summary>
        public void SetSelectedRow(object selectedData)
        {
            ((IDataBrowseWorkitem)WorkItem).SetSelectedDataRow(selectedData);
        }
    }
}
