/*
 * Drives a bulk-indexing dialog: index fields come in through state-changed handlers and are
 * turned into view-model objects (a sorted field list, a list or tree of possible values, and a
 * grouped list of entered values) that the view observes through property-changed signals.
 * Entering a value sends it to the workflow handler, which returns a value-field group; the group
 * is stored in the state handler and the result list is rebuilt from all groups. A group can name
 * a field that must be edited next, which sets a field lock until a later entry or a removal in
 * the locked group releases it. Starting indexing gathers the value fields from the result list
 * and hands them to the workflow handler, and progress, close and reset arrive back as state
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MultiIndexDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.EventModel;
using Torderel.Framework.StateModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    /// <summary>
    /// Holds no indexing logic of its own: every decision goes to the workflow handlers or the
    /// state handler, and this class only turns their results into view-model properties and
    /// signals.
    /// </summary>
    public sealed class MultiIndexDialogController : MicropartBaseController
    {
        #region STATIC-CONSTANTS

        /// <summary>
        /// Names sent with FirePropertyChanged; the view matches on these strings, so renaming one
        /// without updating the listener breaks that binding.
        /// </summary>
        internal const string PropertyResultFieldList = "ResultFieldList";
        internal const string PropertyListOfPossibleValues = "ListOfPossibleValues";
        internal const string PropertyTreeOfPossibleValues = "TreeOfPossibleValues";
        internal const string PropertyInitialValueField = "InitialValueField";
        internal const string PropertyResultFieldsPresent = "ResultFieldsPresent";
        internal const string PropertyHierarchicalDataItem = "HierarchicalDataItem";
        internal const string PropertyCurrentDocumentCount = "CurrentDocumentCount";
        internal const string PropertyCloseRequest = "CloseRequest";
        internal const string PropertyResetRequest = "ResetRequest";
        /// <summary>
        /// Recorded in the editing-info trace scope to show whether possible values were loaded as
        /// a flat list or as a tree.
        /// </summary>
        internal const string ValuesDataSourceList = "LIST";
        internal const string ValuesDataSourceHierarchy = "TREE";
        /// <summary>
        /// Signal names with no matching property: they only tell the view to enter or leave the
        /// field-lock mode.
        /// </summary>
        internal const string SwitchToFieldLock = "SetFieldLock";
        internal const string ReleaseFieldLock = "ReleaseFieldLock";

        #endregion

        #region FIELDS

        private IReadOnlyCollection<MultiIndexField> _multiIndexFields;
        private MultiIndexFieldEditingInfo _editingInfo;
        private IDmsMultiIndexStateHandler _stateHandler;
        private Interfaces.DomainModel.MultiIndexHierarchicalDataItem _hierarchicalDataItem;
        private ValueFieldViewModel _valueViewModel;
        private IBindingList _resultFieldList;
        private IBindingList _hierarchicalData;
        /// <summary>
        /// Null until NumberOfDocuments is first read; after that the computed count is kept and
        /// never recalculated.
        /// </summary>
        private int? _numberOfDocuments;
        private int _currentDocCount;
        private bool _closeRequest;
        private bool _resetRequest;

        #endregion

        /// <summary>
        /// State-handler for state of controller.
        /// </summary>
        /// <value>Obtains (cached) instance of state-handler by accessing WorkItem.</value>
        private IDmsMultiIndexStateHandler StateHandler
        {
            // Resolved once from the WorkItem's services and cached; WorkItem must be the
            // framework's WorkItem type or the cast throws.
            get { return _stateHandler ?? (_stateHandler = ((Framework.WorkItemModel.WorkItem)WorkItem).Services.Get<IDmsMultiIndexStateHandler>()); }
        }

        #region STATE-PROPERTIES

        /// <summary>
        /// Gets or sets state of multi-index-field.
        /// </summary>
        /// <value>Obtains list of multi-index fields by accessing state-holder.</value>
        [State("Microparts.State.DialogData")]
        public IReadOnlyCollection<MultiIndexField> MultiIndexFields
        {
            get { return _multiIndexFields; }
            // Every assignment rebuilds FieldList from scratch, so the field list always mirrors
            // the latest collection.
            set
            {
                _multiIndexFields = value;
                UpdateFieldListViewModel();
            }
        }

        /// <summary>
        /// Gets or sets editing-info.
        /// </summary>
        /// <value>
        /// Obtains current editing-info by accessing state-handler.
        /// Fires property-changed-signal for dependent properties of ViewModel.
        /// </value>
        [State("Microparts.EditingInfo")]
        public MultiIndexFieldEditingInfo EditingInfo
        {
            get { return _editingInfo; }
            set
            {
                _editingInfo = value;
                // A null editing-info is stored but does not touch the view models, so the
                // previous list or tree stays on screen.
                if (_editingInfo != null) UpdateEditingInfoViewModels(_editingInfo);
            }
        }

        /// <summary>
        /// Gets or sets current document-count.
        /// </summary>
        /// <value>Signals modified state of current document-count by sending property-changed-signal.</value>
        [State("Microparts.ProgressChanged")]
        public int CurrentDocumentCount
        {
            get { return _currentDocCount; }
            set
            {
                _currentDocCount = value;
                // Fires on every assignment, even when the count is unchanged, so the view can
                // refresh progress on each report.
                FirePropertyChanged(PropertyCurrentDocumentCount);
            }
        }

        /// <summary>
        /// Gets or sets close-request.
        /// </summary>
        /// <value>Signals modified state of close-request by sending property-changed-signal if value equals true.</value>
        [State("Microparts.RequestCloseDialog")]
        public bool CloseRequest
        {
            get { return _closeRequest; }
            set
            {
                _closeRequest = value;
                // Only true is signalled; setting false just clears the flag without telling the
                // view.
                if (_closeRequest)
                    FirePropertyChanged(PropertyCloseRequest);
            }
        }

        /// <summary>
        /// Gets or sets reset-request.
        /// </summary>
        /// <value>Signals modified state of reset-request by sending property-changed-signal if value equals true.</value>
        [State("Microparts.RequestResetDialog")]
        public bool ResetRequest
        {
            get { return _resetRequest; }
            set
            {
                _resetRequest = value;
                // As with CloseRequest, only a true value raises the signal.
                if (_resetRequest)
                    FirePropertyChanged(PropertyResetRequest);
            }
        }

        #endregion STATE-PROPERTIES

        #region STATE-CHANGED-HANDLERS

        /// <summary>
        /// State-changed-handler for multi-index-fields.
        /// </summary>
        /// <param name="sender">Default-parameter sent by state-holder.</param>
        /// <param name="args">State-changed args with multi-index-fields as new-value.</param>
        [StateChanged("Microparts.State.DialogData", ThreadOption.UserInterface)]
        public void OnMultiIndexFieldsChanged(object sender, StateChangedEventArgs args)
        {
            // A NewValue of another type becomes null through the as-cast, which clears FieldList
            // without adding fields.
            if (args != null)
                MultiIndexFields = args.NewValue as IReadOnlyCollection<MultiIndexField>;
        }

        /// <summary>
        /// State-changed-handler for multi-index-editing-information.
        /// </summary>
        /// <param name="sender">Default-parameter send by state-holder.</param>
        /// <param name="args">State-changed args with editing informtion as new-value.</param>
        [StateChanged("Microparts.EditingInfo", ThreadOption.UserInterface)]
        public void OnEditingInfoChanged(object sender, StateChangedEventArgs args)
        {
            // A mismatched NewValue becomes null and is ignored by the EditingInfo setter.
            if (args != null)
                EditingInfo = args.NewValue as MultiIndexFieldEditingInfo;
        }

        /// <summary>
        /// State-changed-handler for current-document-count.
        /// </summary>
        /// <param name="sender">Default-parameter sent by state-holder.</param>
        /// <param name="args">State-changed args with current document count as new-value.</param>
        [StateChanged("Microparts.ProgressChanged", ThreadOption.UserInterface)]
        public void OnCurrentDocumentCountChanged(object sender, StateChangedEventArgs args)
        {
            // NewValue must be a boxed int; a null or differently typed value makes the unboxing
            // cast throw.
            if (args != null)
                CurrentDocumentCount = (int)args.NewValue;
        }

        /// <summary>
        /// State-changed-handler for close-request.
        /// </summary>
        /// <param name="sender">Default-parameter sent by state-holder.</param>
        /// <param name="args">State-changed args with close-request as new-value.</param>
        [StateChanged("Microparts.RequestCloseDialog", ThreadOption.UserInterface)]
        public void OnCloseRequestChanged(object sender, StateChangedEventArgs args)
        {
            // NewValue must be a boxed bool, otherwise the cast throws.
            if (args != null)
                CloseRequest = (bool)args.NewValue;
        }

        /// <summary>
        /// State-changed-handler for reset-request.
        /// </summary>
        /// <param name="sender">Default-parameter sent by state-holder.</param>
        /// <param name="args">State-changed args with reset-request as new-value.</param>
        [StateChanged("Microparts.RequestResetDialog", ThreadOption.UserInterface)]
        public void OnResetRequestChanged(object sender, StateChangedEventArgs args)
        {
            if (args != null)
                ResetRequest = (bool)args.NewValue;
        }


        #endregion STATE-CHANGED-HANDLERS

        #region VIEWMODELPROPERTIES

        /// <summary>
        /// Viewmodel for list-of-fields.
        /// </summary>
        public FieldListViewModel FieldList { get; set; }


        /// <summary>
        /// Viewmodel for current-field.
        /// </summary>
        public ValueFieldViewModel FieldValue
        {
            // Created on first access so the view always gets a usable object, even before any
            // field was chosen.
            get { return _valueViewModel ?? (_valueViewModel = new ValueFieldViewModel()); }
            set { _valueViewModel = value; }
        }

        /// <summary>
        /// Viewmodel for list-of-result-fields.
        /// </summary>
        public IBindingList ResultFieldList
        {
            // Lazily created and then kept; UpdateResultFieldListViewModel clears and refills this
            // same instance instead of replacing it, so existing bindings stay attached.
            get { return _resultFieldList ?? (_resultFieldList = new BindingList<ResultValueFieldViewModel>()); }
        }

        /// <summary>
        /// Indicator for determining if there are any result-fields in result-field-list.
        /// </summary>
        public bool ResultFieldsPresent
        {
            // Derived from the list count, so it has no field of its own and is announced together
            // with ResultFieldList whenever the list changes.
            get { return this.ResultFieldList.Count > 0; }
        }

        /// <summary>
        /// Viewmodel for list-of-possible-fields.
        /// </summary>
        public DataView ListOfPossibleValues { get; set; }


        #endregion VIEWMODELPROPERTIES

        /// <summary>
        /// Holds the top-level tree nodes; the workflow handler receives this list in
        /// RequestTreeForCurrentField.
        /// </summary>
        private IBindingList HierarchicalData
        {
            get { return _hierarchicalData ?? (_hierarchicalData = new BindingList<Interfaces.DomainModel.MultiIndexHierarchicalDataItem>()); }
            set { _hierarchicalData = value; }
        }

        /// <summary>
        /// Default-value-field (if available).
        /// </summary>
        internal MultiIndexValueField InitialValueField { get; set; }

        /// <summary>
        /// Mandatory-next-field (multi-index-controlled order).
        /// </summary>
        internal MultiIndexValueField MandatoryNextField { get; set; }

        /// <summary>
        /// Collection of available hierarchical values.
        /// </summary>
        internal MultiIndexHierarchicalDataItem HierarchicalDataItem
        {
            get { return _hierarchicalDataItem; }
            set
            {
                _hierarchicalDataItem = value;
                // Each assignment notifies the view, which uses the item as the starting point in
                // the tree.
                FirePropertyChanged(PropertyHierarchicalDataItem);
            }
        }

        /// <summary>
        /// Read by BeAwareOfFieldLockMode; a removal releases the lock only while this flag is
        /// true.
        /// </summary>
        internal bool FieldLock { get; set; }

        internal int NumberOfDocuments
        {
            get
            {
                if (!_numberOfDocuments.HasValue)
                {
                    // Uses the selected-document count when only selected documents are indexed,
                    // otherwise the count of all documents; for example UseOnlySelected true with
                    // 3 selected out of 50 gives 3.
                    if (StateHandler.RequestData.UseOnlySelected)
                        _numberOfDocuments = this.StateHandler.RequestData.SelectedDocumentsCount;
                    else
                        _numberOfDocuments = StateHandler.RequestData.AllDocumentsCount;
                }

                return _numberOfDocuments.Value;
            }
        }

        internal void ResetFieldValueData()
        {
            // Clears the shown value and tells the view, which empties the value editor.
            UpdateValueFieldViewModel();
        }

        internal void ChangeMultiIndexField(MultiIndexField currentField)
        {
            // Editing info is requested first; its result arrives through OnEditingInfoChanged and
            // loads the possible values.
            RequestInitialEditingData(currentField);
            // If the field already has an entered value in any group, the view is told to preset
            // the edit controls with it; a field with no stored value leaves them as they are.
            var initialValueField = GetMultiIndexValueFieldFromField(currentField);
            if (initialValueField != null)
                PresetEditControls(initialValueField);
        }

        internal void RequestMultiIndexFieldValueGroupforCurrentField(MultiIndexField currentField, string fieldValue, object fieldObject, DataRow dataObject, MultiIndexHierarchicalDataItem dataItem)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO current-field given!");

            // Wraps the entered text, its typed object, the chosen list row and the chosen tree
            // node into one value field so the workflow handler sees every form of the selection.
            var valueField = new MultiIndexValueField(currentField)
            {
                Value = fieldValue,
                ValueObject = fieldObject,
                DataObject = dataObject,
                HierarchicalDataObject = dataItem
            };

            // The workflow handler decides which group the value belongs to; the returned group is
            // stored before the result list is rebuilt so the list includes it.
            var valueFieldGroup = AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().RequestFieldGroupForField(valueField);
            StateHandler.AddMultiIndexValueFieldGroup(valueFieldGroup);

            // Rebuilds from all groups held by the state handler, not just the new one.
            UpdateResultFieldListViewModel(StateHandler.ValueFieldGroups);

            // The lock is released before the new group is checked, so a group that names a
            // mandatory next field sets a fresh lock that is not cleared straight away.
            ReleaseFieldLockMode();

            HandleMandatoryNextMultiIndexField(valueFieldGroup);
        }

        internal void RequestEditingDataByBrowsing(MultiIndexField currentField)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO current-field given!");

            // The editing info is produced by browsing; its result also comes back through
            // OnEditingInfoChanged.
            AsWorkflowHandler<IDmsBrowsableMultiIndexWorkflowHandler>().RequestInitialEditingInfoByBrowsing(currentField);
        }

        internal void RequestResetSelection(MultiIndexField currentField)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO current-field given!");

            // Asks the browsable workflow handler to reset the browsing data for this field.
            AsWorkflowHandler<IDmsBrowsableMultiIndexWorkflowHandler>().RequestResetInitialEditingDataForBrowsing(currentField);
        }

        internal void RequestTreeForCurrentField(MultiIndexField currentField)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO current-field given!");

            // The workflow handler gets the current tree list and picks the starting node;
            // assigning it raises the HierarchicalDataItem signal.
            var initialItem = AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().RequestHierarchicalDataItemForField(currentField, HierarchicalData);
            HierarchicalDataItem = initialItem;
        }

        internal MultiIndexField RequestMatchingFieldForHierarchicalDataItem(MultiIndexField currentField, MultiIndexHierarchicalDataItem dataItem)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO current-Field given!");

            if (dataItem == null)
                throw new ArgumentNullException(nameof(dataItem), @"NO data-item given!");

            // Maps a chosen tree node back to the index field it belongs to, starting from the
            // current field.
            return AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().RequestFieldForHierarchicalDataItem(currentField, dataItem);
        }

        internal bool ValidateCurrentMultiIndexFieldValue(MultiIndexField currentField, string fieldValue)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO currentField given!");

            // Validation is left wholly to the workflow handler; a null value is passed on
            // unchanged.
            return AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().ValidateFieldValueForField( currentField, fieldValue);
        }

        internal void RemoveCurrentMultiIndexValueField(MultiIndexValueField currentField)
        {
            if (currentField == null)
                throw new ArgumentNullException(nameof(currentField), @"NO currentField given!");

            // Both group names are read before the removal, while the field still belongs to its
            // group; the second one is the group of the field that holds the lock.
            var groupName = this.StateHandler.GetGroupNameForField(currentField);
            var lockGroupName = this.StateHandler.GetGroupNameForField(this.MandatoryNextField);
            // The list is rebuilt only when the workflow handler reports that the field was
            // removed; a false result leaves everything unchanged.
            if (AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().RemoveValueField(currentField))
            {
                UpdateResultFieldListViewModel(StateHandler.ValueFieldGroups);
                // If the removed field was in the same group as the mandatory next field, the lock
                // is released.
                BeAwareOfFieldLockMode(lockGroupName, groupName);
            }
        }

        internal void StartMultiIndexing()
        {
            // Indexing uses the fields shown in the result list, in list order, with the main
            // group first.
            var valueFieldCollection = GetMultiIndexValueFieldsFromResultFieldList(this.ResultFieldList);
            // This value is null when the result list holds no value fields and is passed on as
            // null.
            AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().ExecuteMultiIndexing(valueFieldCollection);
        }

        internal void RequestCancellationOfMultiIndexingAction()
        {
            // Cancellation is only requested here; CloseRequest and ResetRequest come back later
            // as state changes.
            AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().CancelMultiIndexing();
        }

        internal bool IsMultiIndexingRunning()
        {
            // The running state is asked of the workflow handler each time instead of being
            // tracked here.
            return AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().IsMultiIndexingRunning();
        }

        #region VIEWMODEL-INIT/UPDATE

        /// <summary>
        /// Field-list-viewmodel-initialization.
        /// </summary>
        private void UpdateFieldListViewModel()
        {
            // A new view model is assigned even when MultiIndexFields is null, so a null
            // collection clears the field list without raising FieldList.
            this.FieldList = new FieldListViewModel();
            if (this.MultiIndexFields != null)
            {
                // Sorted by display name with the default string comparer, so the dialog order
                // does not depend on the order in the collection.
                foreach (var field in MultiIndexFields.OrderBy(t => t.DisplayName))
                {
                    var viewModelItem = new FieldViewModel {DisplayName = field.DisplayName, MultiIndexField = field};
                    this.FieldList.Add(viewModelItem);
                }

                // Raised once after all fields are added instead of once per item.
                FirePropertyChanged("FieldList");
            }
        }

        /// <summary>
        /// Value-field-viewmodel-initialization.
        /// </summary>
        private void UpdateValueFieldViewModel()
        {
            // The value is cleared and the signal raised directly on the value view model, which
            // the view watches.
            this.FieldValue.Value = null;
            this.FieldValue.FirePropertyChanged("Value");
        }

        /// <summary>
        /// Result-field-list-viewmodel-initialization.
        /// </summary>
        private void UpdateResultFieldListViewModel(IReadOnlyCollection<MultiIndexValueFieldGroup> fieldGroups)
        {
            if (fieldGroups == null)
                throw new ArgumentNullException("fieldGroups", @"NO field-groups given!");

            // The whole list is cleared and rebuilt, so removals and regrouping show up without
            // diffing.
            ResultFieldList.Clear();

            // The main group is the one named "<keine Angabe>" or with an empty name;
            // SingleOrDefault throws if more than one group matches, for example one with each
            // name.
            var mainGroup = fieldGroups.SingleOrDefault(group => string.Equals(group.GroupName, "<keine Angabe>", StringComparison.Ordinal) || string.IsNullOrEmpty(group.GroupName));
            if (mainGroup != null)
            {
                // An empty main-group name is shown as "<keine Angabe>". For groups [A, "", B] the
                // list holds the unnamed group's fields under "<keine Angabe>", then A's fields,
                // then B's.
                AddValueFieldsToResultList(mainGroup.ValueFields, string.IsNullOrEmpty(mainGroup.GroupName) ? "<keine Angabe>" : mainGroup.GroupName);
            }
            else
                DmsRecorder.Record(Reasons.Invalid, MultiIndexDialogModule.UpdateResultFieldListViewModel, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO default-group!");

            // Every group that is not the main group is added in collection order; an empty
            // collection is recorded as invalid and leaves the list empty.
            if (fieldGroups.Count > 0)
            {
                foreach (var group in fieldGroups)
                {
                    if (!string.Equals(group.GroupName, "<keine Angabe>", StringComparison.Ordinal) && !string.IsNullOrEmpty(group.GroupName))
                    {
                        AddValueFieldsToResultList(group.ValueFields, group.GroupName);
                    }
                }
            }
            else
                DmsRecorder.Record(Reasons.Invalid, MultiIndexDialogModule.UpdateResultFieldListViewModel, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO groups in collection!");

            // Both the list and the ResultFieldsPresent flag are announced together, since the
            // flag depends on the list count.
            FirePropertyChanged(new[] { PropertyResultFieldList, PropertyResultFieldsPresent });
        }

        /// <summary>
        /// Turns each value field into a result row that keeps its group name and a link back to
        /// the value field, which StartMultiIndexing later reads.
        /// </summary>
        private void AddValueFieldsToResultList(IReadOnlyCollection<MultiIndexValueField> fields, string groupName)
        {
            if (fields == null)
                throw new ArgumentNullException("fields", "NO fields-collection given!");
            if (string.IsNullOrEmpty(groupName))
                throw new ArgumentNullException("groupName", "NO group-Name given!");

            // An empty collection adds nothing; a null collection or empty group name throws.
            if (fields.Count > 0)
            {
                foreach (var valueField in fields)
                {
                    var viewModelItem = new ResultValueFieldViewModel
                    {
                        PhysicalName =  valueField.PhysicalName,
                        DisplayName = valueField.DisplayName,
                        Value = GetValueFromValueField(valueField),
                        GroupName = groupName,
                        ValueField = valueField,
                        Hidden = valueField.Hidden
                    };
                    ResultFieldList.Add(viewModelItem);
                }
            }
        }

        private string GetValueFromValueField(MultiIndexValueField valueField)
        {
            string value = null;
            if (valueField == null)
                throw new ArgumentNullException(nameof(valueField), "NO valueField given!");


            // The text value wins; the object is only used when the text is null or empty. For
            // example Value "" and ValueObject 42 give "42", while both empty give null.
            if (!string.IsNullOrEmpty(valueField.Value))
                value = valueField.Value;
            else if (valueField.ValueObject != null)
                value = valueField.ValueObject.ToString();

            return value;
        }

        /// <summary>
        /// Editing-info-viewmodel-initialization.
        /// </summary>
        /// <param name="editingInfo">Editing-info.</param>
        private void UpdateEditingInfoViewModels(MultiIndexFieldEditingInfo editingInfo)
        {
            if (editingInfo == null)
                throw new ArgumentNullException("editingInfo", "NO editing-info given!");

            // The field's physical name is the scope argument, so editingInfo.Field must not be
            // null or building the scope throws before the try.
            using (var scope = DmsRecorder.RecordScope(Reasons.Verbose, MultiIndexDialogModule.UpdateEditingInfoViewModels, editingInfo.Field.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                try
                {
                    // List data takes precedence; the tree is loaded only when no list is set, and
                    // with neither set the view models stay unchanged.
                    if (editingInfo.ListSet)
                    {
                        UpdatePossibleValueListViewModel(editingInfo.ListOfValues);
                        scope.RecordInformation(ValuesDataSourceList);
                    }
                    else if (editingInfo.HierarchySet)
                    {
                        UpdatePossibleValueListViewModel(editingInfo.HierarchyOfValues);
                        scope.RecordInformation(ValuesDataSourceHierarchy);
                    }
                }
                catch (Exception ex)
                {
                    // System exceptions are rethrown; all others are only recorded, so a failed
                    // load leaves the previous values on screen.
                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;

                    DmsRecorder.RecordError(Reasons.Invalid, MultiIndexDialogModule.UpdateEditingInfoViewModels, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);
                }
            }
        }

        /// <summary>
        /// List-of-possible-values-viewmodel-initialization.
        /// </summary>
        /// <param name="dataSet">Searchclause-values.</param>
        private void UpdatePossibleValueListViewModel(DataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet", "NO dataSet given!");

            // Only the first table of the data set is shown; a data set without tables makes this
            // indexer throw.
            this.ListOfPossibleValues = new DataView(dataSet.Tables[0]);
            FirePropertyChanged(new[] { PropertyListOfPossibleValues });
        }

        /// <summary>
        /// Tree-of-possible-values-viewmodel-initialization.
        /// </summary>
        /// <param name="hierarchy">Hierarchic-values.</param>
        private void UpdatePossibleValueListViewModel(Framework.Collections.HierarchicalCollection hierarchy)
        {
            if (hierarchy == null)
                throw new ArgumentNullException("hierarchy", "NO hierarchy given!");

            // InitializeHierarchicalDataViewModel returns null for an empty hierarchy, but the
            // lazy getter then replaces that null with a new empty list, so the following check
            // always passes and an empty tree results.
            HierarchicalData = InitializeHierarchicalDataViewModel(hierarchy);
            if (HierarchicalData != null)
                FillHierarchicalDataViewModel(HierarchicalData, hierarchy);
            FirePropertyChanged(new[] { PropertyTreeOfPossibleValues });
        }

        /// <summary>
        /// Gives a new list only when the hierarchy has items, otherwise null.
        /// </summary>
        private IBindingList InitializeHierarchicalDataViewModel(Framework.Collections.HierarchicalCollection hierarchy)
        {
            BindingList<MultiIndexHierarchicalDataItem> hierarchicalData = null;
            if (hierarchy != null && hierarchy.Count > 0)
            {
                hierarchicalData = new BindingList<MultiIndexHierarchicalDataItem>();
            }
            return hierarchicalData;
        }

        private void FillHierarchicalDataViewModel(IBindingList hierarchicalData, Framework.Collections.HierarchicalCollection hierarchy)
        {
            if (hierarchicalData == null)
                throw new ArgumentNullException("hierarchicalData", @"NO hierarchical view-model given!");
            if (hierarchy == null)
                throw new ArgumentNullException("hierarchy", @"NO hierarchical-data given!");

            // The hierarchy's item count is recorded with the current culture as the scope
            // argument.
            using (var scope = DmsRecorder.RecordScope(Reasons.Verbose, MultiIndexDialogModule.FillHierarchicalDataViewModel, hierarchy.Count.ToString(CultureInfo.CurrentCulture), "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                foreach (var collectionItem in hierarchy)
                {
                    // Items whose data is not a hierarchical data item are skipped with a warning,
                    // and their children are skipped with them.
                    if (collectionItem.Data is MultiIndexHierarchicalDataItem dataItem)
                    {
                        // New items are built from the data instead of reusing it, so the tree
                        // shown is a separate copy holding only Id, Name, Acl and ElementType.
                        var viewModelItem = new MultiIndexHierarchicalDataItem { Id = dataItem.Id, Name = dataItem.Name, Acl = dataItem.Acl, ElementType = dataItem.ElementType };
                        // Adds to the property, which at this point is the same list passed as the
                        // parameter because the caller assigned it just before.
                        HierarchicalData.Add(viewModelItem);
                        if (collectionItem.Children != null && collectionItem.Children.Count > 0)
                        {
                            AddChildrenToViewModelItem(viewModelItem, collectionItem.Children);
                        }
                    }
                    else
                        scope.RecordInformation("WARNING: NO data-item for collection-item!");
                }
            }
        }

        private void AddChildrenToViewModelItem(MultiIndexHierarchicalDataItem viewModelItem, Framework.Collections.HierarchicalCollection childCollection)
        {
            if (viewModelItem == null)
                throw new ArgumentNullException("viewModelItem", @"NO viewModelItem given!");
            if (childCollection == null)
                throw new ArgumentNullException("childCollection", @"NO childCollection given!");

            if (childCollection.Count > 0)
            {
                foreach (var collectionItem in childCollection)
                {
                    if (collectionItem.Data is MultiIndexHierarchicalDataItem dataItem)
                    {
                        // Parent links each child to its view-model parent, so the tree can be
                        // walked upward from a chosen node.
                        var viewModelChildItem = new MultiIndexHierarchicalDataItem
                        {
                            Id = dataItem.Id,
                            Name = dataItem.Name,
                            Acl = dataItem.Acl,
                            ElementType = dataItem.ElementType,
                            Parent = viewModelItem
                        };
                        // Children is used without a null check, so MultiIndexHierarchicalDataItem
                        // must create it itself.
                        viewModelItem.Children.Add(viewModelChildItem);
                        if (collectionItem.Children != null && collectionItem.Children.Count > 0)
                        {
                            // Recursion follows the source depth, so a tree n levels deep uses n
                            // nested calls; unlike the top level, skipped items here are not
                            // recorded.
                            AddChildrenToViewModelItem(viewModelChildItem, collectionItem.Children);
                        }
                    }
                }
            }
        }

        #endregion VIEWMODEL-INIT/UPDATE

        #region OTHER-HELPER-METHODS

        /// <summary>
        /// Only starts the request; the result comes back through OnEditingInfoChanged and is not
        /// returned here.
        /// </summary>
        private void RequestInitialEditingData(MultiIndexField currentField)
        {
            this.AsWorkflowHandler<IDmsMultiIndexWorkflowHandler>().RequestInitialEditingInfo( currentField);
        }

        private MultiIndexValueField GetMultiIndexValueFieldFromField(MultiIndexField currentField)
        {
            if (currentField == null)
                throw new ArgumentNullException("currentField", "NO current field given!");

            using (DmsRecorder.RecordScope(Reasons.Verbose, MultiIndexDialogModule.GetMultiIndexValueFieldFromField, currentField.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                // Searches every non-empty group for a value field with the same physical name
                // (ordinal compare); SingleOrDefault returns null if none is found and throws if
                // two groups hold the same field.
                return this.StateHandler.ValueFieldGroups.Where(vfGroup => vfGroup.ValueFields != null && vfGroup.ValueFields.Count > 0).SelectMany(vfGroup => vfGroup.ValueFields, (vfGroup, field) => new { vfGroup, field }).Where(e => string.Equals(e.field.PhysicalName, currentField.PhysicalName, StringComparison.Ordinal)).Select(e => e.field).SingleOrDefault();
            }
        }

        private void PresetEditControls(MultiIndexValueField valueField)
        {
            // Stored first so the view finds the value when it handles the signal.
            this.InitialValueField = valueField;
            FirePropertyChanged(new[] { PropertyInitialValueField });
        }

        #endregion OTHER-HELPER-METHODS

        #region SPECIAL-FIELD-GROUP-HANDLING

        private IReadOnlyCollection<MultiIndexValueField> GetMultiIndexValueFieldsFromResultFieldList(IBindingList resultFieldList)
        {
            List<MultiIndexValueField> valueFields = null;

            if (resultFieldList == null)
                throw new ArgumentNullException("resultFieldList", @"NO result-fields-list given!");

            using (var scope = DmsRecorder.RecordScope(Reasons.Verbose, MultiIndexDialogModule.GetMultiIndexValueFieldsFromResultFieldList, resultFieldList.Count.ToString(CultureInfo.CurrentCulture), "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                // Items without a value field are skipped with a warning, so the returned
                // collection can be shorter than the list.
                if (resultFieldList.Count > 0)
                {
                    // Each item is cast to ResultValueFieldViewModel by the foreach, so any other
                    // item type in the list would throw.
                    foreach (ResultValueFieldViewModel item in resultFieldList)
                    {
                        if (item.ValueField != null)
                        {
                            // The list is created on the first usable item, so an empty result
                            // list or one with no value fields returns null rather than an empty
                            // collection.
                            if (valueFields == null)
                                valueFields = new List<MultiIndexValueField>();

                            valueFields.Add(item.ValueField);
                        }
                        else
                            scope.RecordInformation("WARNING:NO ValueField for {0}", item.PhysicalName);
                    }
                }
                else
                    scope.RecordInformation("WARNING: empty result-field.list");
            }
            return valueFields;
        }

        private void HandleMandatoryNextMultiIndexField(MultiIndexValueFieldGroup fieldGroup)
        {
            if (fieldGroup == null)
                throw new ArgumentNullException("fieldGroup", "NO field-group given!");

            using (var scope = DmsRecorder.RecordScope(Reasons.Verbose, MultiIndexDialogModule.HandleMandatorynextMultiIndexField, fieldGroup.MustEditNext != null ? "next OK" : "<null>", "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                // A group without a mandatory next field leaves MandatoryNextField and the lock as
                // they were.
                if (fieldGroup.MustEditNext != null)
                {
                    scope.RecordInformation("NEXT field = {0}", fieldGroup.MustEditNext.PhysicalName);
                    // The field is stored before the lock signal so the view can read which field
                    // it must lock to.
                    MandatoryNextField = fieldGroup.MustEditNext;

                    FirePropertyChanged(SwitchToFieldLock);
                }
            }
        }

        private void ReleaseFieldLockMode()
        {
            // Also announces ResultFieldsPresent, so the view can update after an entry or
            // removal.
            FirePropertyChanged(new[] {ReleaseFieldLock, PropertyResultFieldsPresent});
        }

        private void BeAwareOfFieldLockMode(string lockGroupName, string currentGroupName)
        {
            // The lock is only released when a mandatory field exists and the lock flag is set;
            // otherwise nothing happens.
            if (MandatoryNextField != null && this.FieldLock)
            {
                // Ordinal compare of names read before the removal; for example removing a field
                // from group B while the lock belongs to B releases it, while a removal in group C
                // keeps it.
                if (string.Equals(lockGroupName, currentGroupName, StringComparison.Ordinal))
                    ReleaseFieldLockMode();
            }
        }

        #endregion SPECIAL-FIELD-GROUP-HANDLING
    }
}
