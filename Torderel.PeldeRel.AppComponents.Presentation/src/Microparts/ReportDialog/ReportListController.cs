/*
 * Presentation controller for the report list. It fetches the report-list model from a
 * state-handler service of the work item, wraps it in a ReportListViewModel, and exposes that
 * model together with its DataView as properties that raise change notifications. InitializeData
 * must run before the properties carry data: setting ViewModel cascades into setting DataView,
 * which fires both notifications. Errors reach callers as DmsAppComponentsPresentationException,
 * except system exceptions, which pass through unchanged. Dispose releases the DataView and then
 * the view model.
 */
using System;
using System.Data;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.ReportDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog
{
    /// <summary>
    /// ReportListController -> controller for the report-list
    /// </summary>
    public sealed class ReportListController : MicropartBaseController
    {
        #region public constants

        /// <summary>
        /// These strings are passed to FirePropertyChanged and must stay equal to the names of the
        /// properties they announce.
        /// </summary>
        internal const string PropertyViewModel = "ViewModel";
        internal const string PropertyDataView = "DataView";

        #endregion

        #region private variables

        private ReportListViewModel _viewModel;  // the view-model
        /// <summary>
        /// Cached view that is normally taken from the view model; it is cleared whenever ViewModel
        /// is set to null.
        /// </summary>
        private DataView _dataView;

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the report list view model.
        /// </summary>
        public ReportListViewModel ViewModel
        {
            get { return _viewModel; }
            // Fires the ViewModel notification first and then assigns DataView, so listeners
            // receive two notifications, with DataView last.
            set
            {
                _viewModel = value;
                FirePropertyChanged(PropertyViewModel);

                // Reads the property that was just assigned, so a null view model also clears the
                // DataView.
                if (ViewModel != null)
                    DataView = ViewModel.DataView;
                else
                    DataView = null;
            }
        }

        /// <summary>
        /// Gets or sets the data view.
        /// </summary>
        /// <value>The data view.</value>
        public DataView DataView
        {
            get
            {
                // Lazily falls back to the view model's DataView when no view is cached; the
                // result stays null when ViewModel is null.
                if (_dataView == null)
                {
                    if (ViewModel != null)
                        _dataView = ViewModel.DataView;
                }

                return _dataView;
            }
            set
            {
                _dataView = value;
                FirePropertyChanged(PropertyDataView);
            }
        }

        #endregion

        #region internal functions

        /// <summary>
        /// Initializes the data of the ReportList.
        /// </summary>
        internal void InitializeData()
        {
            // The recorder scope is disposed when the using block ends, whether the load succeeds
            // or fails.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.VerboseAll, ReportDialogModule.ListInitializeData, null, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                // Exception flow: system exceptions pass through unrecorded, and everything else
                // is recorded as Fatal. Presentation exceptions, including those thrown by
                // GetReportListModel, are rethrown unchanged, and any other exception is wrapped
                // with the original as the inner exception.
                try
                {
                    // get data
                    IDmsReportListModel reportListModel = GetReportListModel();

                    // build model
                    ViewModel = ReportListViewModel.FromReportListModel(reportListModel);

                    // log the binding
                    scope.RecordInformation("view-model bound!");
                }
                catch (Exception ex)
                {
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // record any other exception
                    DmsRecorder.RecordError(Reasons.Fatal, ReportDialogModule.ListInitializeData, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);
                    if (DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                    {   
                        // rethrow
                        throw;
                    }

                    // rethrow as DmsAppComponentsPresentationException
                    throw new DmsAppComponentsPresentationException("Error in InitializeData -> see inner-exception", ex);
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The DataView is disposed before the view model it was taken from, and both
                    // fields are set to null so that a second Dispose call skips them.
                    if (_dataView != null)
                    {
                        _dataView.Dispose();
                        _dataView = null;
                    }

                    if(_viewModel != null)
                    {
                        _viewModel.Dispose();
                        _viewModel = null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                // record any other exception
                DmsRecorder.RecordError(Reasons.Fatal, ReportDialogModule.ListControllerDispose, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);
            }
            finally
            {
                // Always runs, so the base controller is released even when disposing the view or
                // the model fails.
                base.Dispose(disposing);
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Gets the report list model.
        /// </summary>
        /// <returns></returns>
        private IDmsReportListModel GetReportListModel()
        {
            IDmsReportListModel reportListModel;
            // A missing service and a service without a model both throw, so InitializeData never
            // builds a view model from null.
            IDmsReportListStateHandler reportListStateHandler = WorkItem.Services.Get<IDmsReportListStateHandler>();
            if (reportListStateHandler != null)
            {
                reportListModel = reportListStateHandler.ReportListModel;
                if (reportListModel == null)
                    throw new DmsAppComponentsPresentationException("NO report-list-model!");     
            }
            else
            {
                throw new DmsAppComponentsPresentationException("report-list-state-handler is <null>");
            }
            return reportListModel;
        }
        #endregion
    }
}
