/*
 * Shows the multi-index dialog ("Microparts.MultiIndexDialogView") for a request in a window of its own and answers
 * the dialog's requests as its workflow handler: editing data, value groups, tree items and checks go to the
 * field-handler manager (046), entered values are kept in the multi-index state handler, and ExecuteMultiIndexing
 * writes them through the backend service to the request's documents, reporting progress in State
 * "Microparts.ProgressChanged" and asking the dialog to close ("Microparts.RequestCloseDialog") when done.
 * The dialog's fields (State "Microparts.State.DialogData") are the index mask's entries, separated by ';', each a
 * physical name; a field's handler is the one the multi-index partner setup names for it, else the simple-text
 * handler. IndexedValues are the values the run wrote (null until a run ended), Results its per-document results.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Torderel.Framework.Collections;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart;
    using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Work item that owns one multi-index dialog. ShowMultiIndexDialog fills its state and opens
    /// the window, and the dialog calls back through the three workflow-handler interfaces.
    /// ExecuteMultiIndexing writes on a pool thread and posts the outcome back, and OnTerminating
    /// cancels any run and removes the window.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.AppComponents.Microparts.MultiIndexDialogWorkitem")]
    public sealed class DmsMultiIndexDialogWorkItem : DmsBaseMicropartWorkItem, IDmsMultiIndexWorkflowHandler,
        IDmsBrowsableMultiIndexWorkflowHandler, IDmsMultiIndexHierarchicalDataWorkflowHandler
    {
        /// <summary>
        /// Holds the list built by FieldsOfIndexMask; SelectHierarchicalDataItem reads it back as
        /// an enumerable and uses only its first field.
        /// </summary>
        public const string DialogDataStateKey = "Microparts.State.DialogData";
        public const string EditingInfoStateKey = "Microparts.EditingInfo";
        public const string ProgressStateKey = "Microparts.ProgressChanged";
        /// <summary>
        /// Set to true once a run has ended, whether it completed, failed or was cancelled; nothing
        /// in this class sets it back to false.
        /// </summary>
        public const string CloseStateKey = "Microparts.RequestCloseDialog";

        private ISmartPart _dialogView;
        private IWorkspace _dialogWorkspace;
        private CancellationTokenSource _cancellation;
        /// <summary>
        /// While a run is going this holds the continuation, so IsMultiIndexingRunning stays true
        /// until the results are stored; the continuation then puts the finished backend task here.
        /// </summary>
        private Task _run;

        /// <summary>
        /// Looked up in the work item's services and registered there on first access, so later
        /// accesses get the instance registered first; the two service getters below work the same
        /// way.
        /// </summary>
        public IDmsMultiIndexStateHandler StateHandler
            => Services.Get<IDmsMultiIndexStateHandler>() ?? Services.AddNew<DmsMultiIndexStateHandler, IDmsMultiIndexStateHandler>();

        /// <summary>
        /// Null until the first run's continuation stores the submitted fields;
        /// DmsMultiIndexDialogService copies it and answers true only when it holds at least one
        /// field.
        /// </summary>
        public IReadOnlyCollection<MultiIndexValueField> IndexedValues { get; private set; }

        public IReadOnlyCollection<MultiIndexResultDocument> Results { get; private set; }

        private IDmsMultiIndexFieldHandlerManager FieldHandlerManager
            => Services.Get<IDmsMultiIndexFieldHandlerManager>() ?? Services.AddNew<DmsMultiIndexFieldHandlerManager, IDmsMultiIndexFieldHandlerManager>();

        private IDmsMultiIndexBackendService BackendService
            => Services.Get<IDmsMultiIndexBackendService>() ?? Services.AddNew<DmsMultiIndexBackendService, IDmsMultiIndexBackendService>();

        public void ShowMultiIndexDialog(MultiIndexRequestData requestData, bool modal)
        {
            using (DmsRecorder.RecordScope(Reasons.Initialization, MultiIndexDialogModule.WorkItemShowMultiIndexDialog, TraceCategory.Microparts, this))
            {
                // Reset comes first so values of an earlier request on this work item do not carry
                // over; a null request throws only after the reset, leaving an emptied state
                // handler.
                StateHandler.Reset();
                StateHandler.RequestData = requestData ?? throw new ArgumentNullException(nameof(requestData));
                State[DialogDataStateKey] = FieldsOfIndexMask(requestData.IndexMask);
                // The controller is added only once, so showing the dialog again on this work item
                // does not register a second one.
                if (Items.FindByType<Presentation.Microparts.MultiIndexDialog.MultiIndexDialogController>().Count == 0)
                {
                    Items.AddNew<Presentation.Microparts.MultiIndexDialog.MultiIndexDialogController>();
                }

                _dialogWorkspace = WorkspaceManager.AddNewWorkspace(
                    "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace",
                    "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace", this);
                _dialogView = SmartPartManager.AddNewSmartPart("Microparts.MultiIndexDialogView", "Microparts.MultiIndexDialogView", this);
                var view = ToSmartPartControl(_dialogView);
                // Starts from the window settings the view supplies, if it implements
                // ISmartPartInfoProvider and returns a WindowSmartPartInfo, else from defaults;
                // only Modal is overridden.
                var layoutInfo = (view as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo ?? new WindowSmartPartInfo();
                layoutInfo.Modal = modal;
                _dialogWorkspace.Show(view, layoutInfo);
            }
        }

        /// <summary>
        /// The three editing-info requests return nothing: each stores the field-handler manager's
        /// answer under EditingInfoStateKey, so the newest request replaces the previous one.
        /// </summary>
        public void RequestInitialEditingInfo(MultiIndexField currentField)
            => State[EditingInfoStateKey] = FieldHandlerManager.RequestInitialEditingData(currentField);

        public void RequestInitialEditingInfoByBrowsing(MultiIndexField currentField)
            => State[EditingInfoStateKey] = FieldHandlerManager.RequestInitialEditingDataByBrowsing(currentField);

        public void RequestResetInitialEditingDataForBrowsing(MultiIndexField currentField)
            => State[EditingInfoStateKey] = FieldHandlerManager.RequestResetInitialEditingData(currentField);

        public MultiIndexValueFieldGroup RequestFieldGroupForField(MultiIndexValueField valueField)
            => FieldHandlerManager.RequestFieldGroupForField(valueField);

        public MultiIndexHierarchicalDataItem RequestHierarchicalDataItemForField(MultiIndexField currentField, IBindingList hierarchicalData)
            => FieldHandlerManager.RequestHierarchicalDataItemForField(currentField, hierarchicalData);

        public MultiIndexField RequestFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem)
            => FieldHandlerManager.RequestFieldForHierarchicalDataItem(currentField, dataItem);

        public bool ValidateFieldValueForField(MultiIndexField currentField, string fieldValue)
            => FieldHandlerManager.ValidateFieldValueForField(currentField, fieldValue);

        public bool RemoveValueField(MultiIndexValueField valueField) => StateHandler.RemoveValueField(valueField);

        public void SelectHierarchicalDataItem(MultiIndexHierarchicalDataItem dataItem)
        {
            // A null item, or missing or empty dialog data, gives a null field and nothing
            // happens; otherwise the first dialog field is the starting point for finding the
            // matching field, and no match leaves the editing info unchanged.
            var field = dataItem == null ? null : (State[DialogDataStateKey] as IEnumerable<MultiIndexField>)?.FirstOrDefault();
            if (field != null)
            {
                var matching = FieldHandlerManager.RequestFieldForHierarchicalDataItem(field, dataItem);
                if (matching != null)
                {
                    State[EditingInfoStateKey] = FieldHandlerManager.RequestInitialEditingData(matching);
                }
            }
        }

        /// <summary>
        /// Returns at once: the backend runs on a pool thread, and the outcome appears later in
        /// Results, IndexedValues and the close request.
        /// </summary>
        public void ExecuteMultiIndexing(IReadOnlyCollection<MultiIndexValueField> valueFields)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, MultiIndexDialogModule.WorkItemExecuteMultiIndexing, TraceCategory.Microparts, this))
            {
                // A call while a run is going is ignored, so the running call's fields stay the
                // ones written and reported.
                if (IsMultiIndexingRunning())
                {
                    return;
                }

                // A null list runs as an empty one, which later leaves IndexedValues empty and
                // makes the service answer false.
                var fields = valueFields ?? new MultiIndexValueField[0];
                // Captured on the calling thread so the continuation is scheduled back to it;
                // without a context the continuation runs on the thread pool.
                var context = SynchronizationContext.Current;
                _cancellation = new CancellationTokenSource();
                var token = _cancellation.Token;
                // Created on the calling thread, so Progress<int> posts each count to this
                // thread's context before State is written.
                IProgress<int> progress = new Progress<int>(count => State[ProgressStateKey] = count);
                // With the token passed to Task.Run, a cancel before the task starts skips the
                // backend entirely; the continuation has no conditions, so it runs after success,
                // failure and cancellation alike.
                _run = Task.Run(() =>
                {
                    BackendService.Initialize();
                    return BackendService.ExecuteMultiIndexing(fields, new SyncProgress(progress.Report), token);
                }, token).ContinueWith(run =>
                {
                    // The backend's work is done: the dialog's own close below is no close while indexing runs.
                    _run = run;
                    // Only a completed run has results; a cancelled or faulted run leaves Results
                    // null, and a fault is recorded with its innermost exception.
                    Results = run.Status == TaskStatus.RanToCompletion ? run.Result : null;
                    if (run.Exception != null)
                    {
                        DmsRecorder.RecordError(MultiIndexDialogModule.WorkItemExecuteMultiIndexing, run.Exception.GetBaseException());
                    }

                    // Stored whatever the run's outcome; the per-document outcome is only in
                    // Results.
                    IndexedValues = fields;
                    State[CloseStateKey] = true;
                }, context != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Only signals the token and does not wait for the backend; before the first run it does
        /// nothing.
        /// </summary>
        public void CancelMultiIndexing() => _cancellation?.Cancel();

        public bool IsMultiIndexingRunning() => _run != null && !_run.IsCompleted;

        protected override void OnTerminating(CancelEventArgs args)
        {
            using (DmsRecorder.RecordScope(Reasons.Initialization, MultiIndexDialogModule.OnTerminating, TraceCategory.Microparts, this))
            {
                // Cancelling first lets a running backend see the token before the dialog and its
                // window go; the run is not awaited.
                CancelMultiIndexing();
                FieldHandlerManager.Reset();
                // The view is removed before its workspace, and each reference is cleared so a
                // second termination skips what is already gone.
                if (_dialogView != null)
                {
                    SmartPartManager.RemoveSmartPart(_dialogView, this);
                    _dialogView = null;
                }

                if (_dialogWorkspace != null)
                {
                    WorkspaceManager.RemoveWorkspace(_dialogWorkspace, this);
                    _dialogWorkspace = null;
                }

                base.OnTerminating(args);
            }
        }

        /// <summary>
        /// Example: "NAME; ;DATE;" splits into NAME, a blank, DATE and an empty entry; trimming and
        /// dropping the blank and empty entries gives two text-box fields, NAME and DATE. Duplicate
        /// names stay as separate fields, and a null mask gives an empty list.
        /// </summary>
        private IReadOnlyCollection<MultiIndexField> FieldsOfIndexMask(string indexMask)
        {
            var catalog = Services.Get<ITypeCatalog>(true);
            // The simple-text handler is registered in the type catalog under its full type name
            // when missing, so the default TypeKeyRef below always names a registered type.
            var defaultHandler = typeof(DmsSimpleTextFieldHandler).FullName;
            if (catalog.GetRegisteredType(defaultHandler) == null)
            {
                catalog.Register(defaultHandler, typeof(DmsSimpleTextFieldHandler));
            }

            // A missing partner setup, configuration or handler list makes every field fall back
            // to the default handler.
            var configured = Services.Get<IDmsMultiIndexPartnerSetup>()?.Configuration?.FieldHandlerList;
            // Names are matched ordinally, case included, against the trimmed entry, and the first
            // configured handler with that physical name wins.
            return (indexMask ?? string.Empty).Split(';').Select(name => name.Trim()).Where(name => name.Length > 0)
                .Select(name => new MultiIndexField
                {
                    PhysicalName = name,
                    DisplayName = name,
                    ControlType = MultiIndexControlType.TextBox,
                    FormatType = "Text",
                    FieldHandler = new MultiIndexFieldHandler
                    {
                        TypeKeyRef = configured?.FirstOrDefault(handler => string.Equals(handler.PhysicalName, name, StringComparison.Ordinal))?.TypeKeyRef ?? defaultHandler
                    }
                }).ToList();
        }

        /// <summary>Reports on the calling thread (the backend's run), so the count is known before the run ends.</summary>
        private sealed class SyncProgress : IProgress<int>
        {
            private readonly Action<int> _report;

            public SyncProgress(Action<int> report)
            {
                _report = report;
            }

            /// <summary>
            /// Calls the wrapped action synchronously on the reporting thread; the wrapped
            /// Progress&lt;int&gt; does the hop to the captured context.
            /// </summary>
            public void Report(int value) => _report(value);
        }
    }
}
