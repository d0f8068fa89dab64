/*
 * Runs the bulk-indexing screen as a user control that does no indexing itself. Every user action
 * is forwarded to the injected MultiIndexDialogController, and every state change comes back as a
 * PropertyChanged notification that OnMultiIndexDialogControllerPropertyChanged dispatches by
 * property name. The controller must be set before OnLoad, which reads its resources, field list,
 * result list and document count to bind and prepare the controls. The field combo decides which
 * one of four stacked edit controls is shown, the OK button turns that control's value into a
 * result row, and the grouped grid lets rows be reopened or removed. Starting, cancelling and
 * closing switch buttons, advance the progress bar one step per document notification, and may ask
 * the user before the hosting form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Torderel.PeldeRel.AppComponents.Interfaces;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.CommandBars;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    /// <summary>
    /// Marks the control as a smart part under the given name, so a smart-part workspace can show
    /// it as a window configured through GetSmartPartInfo.
    /// </summary>
    [SmartPart("Microparts.MultiIndexDialogView")]
    public class MultiIndexDialogView : UserControl, ISmartPartInfoProvider
    {
        #region private fields

        /// <summary>
        /// Lower size limit handed to the hosting window in InitializeWindowsSmartPartInfo. The
        /// designer size of 960 x 600 lies between this and the upper limit.
        /// </summary>
        private readonly static Size DialogMinimumSize = new Size(800, 500);
        /// <summary>
        /// Upper size limit for the hosting window. MaximizeBox is switched off, so the user can
        /// only drag the border up to this size.
        /// </summary>
        private readonly static Size DialogMaximumSize = new Size(1200, 800);
        /// <summary>
        /// Backing field for Controller. It stays null until the dependency container injects a
        /// controller, and every handler and initializer below dereferences it without a check.
        /// </summary>
        private MultiIndexDialogController _controller = null;
        /// <summary>
        /// Lazily built cache behind EditControlSwitcher. It is created on first access because its
        /// lambdas capture the designer controls, which exist only after InitializeComponent.
        /// </summary>
        private IReadOnlyDictionary<MultiIndexControlType, Action<MultiIndexField>> _editControlSwitcher = null;

        #endregion

        #region constructors

        /// <summary>
        /// Builds the designer controls first, because InitializeWindowsSmartPartInfo writes to
        /// windowSmartPartInfo1 and buttonCancel, which InitializeComponent creates. Nothing here
        /// touches the controller; all data work waits for OnLoad, after injection.
        /// </summary>
        public MultiIndexDialogView()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that its CancelButton assignment replaces the null
            // the designer code sets.
            InitializeWindowsSmartPartInfo();
        }

        #endregion

        #region public properties

        /// <summary>
        /// With CreateNew, the container builds a controller when none is registered, so the setter
        /// is expected to receive an instance before the control loads.
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public MultiIndexDialogController Controller
        {
            get { return _controller; }
            set
            {
                // Stores the instance before subscribing, so the handler can already read
                // Controller when the first notification arrives.
                _controller = value;
                if (_controller != null)
                {
                    // This subscription is the only path by which controller state reaches the
                    // view: list refreshes, field lock, progress, close and reset requests all
                    // arrive through it. A new instance assigned later gets its own subscription,
                    // and the earlier one is not removed.
                    _controller.PropertyChanged += OnMultiIndexDialogControllerPropertyChanged;
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Answers the workspace's request for window settings by delegating to infoProvider, which
        /// InitializeComponent fills with windowSmartPartInfo1.
        /// </summary>
        public
        ISmartPartInfo
        GetSmartPartInfo(
            Type smartPartInfoType)
        {
            // Returns the settings configured in InitializeWindowsSmartPartInfo: the cancel
            // button, the size limits, no minimize or maximize boxes, a sizable border and a
            // centered start position.
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        #endregion

        #region public events

        /// <summary>
        /// Raised only through FireRefreshSmartPartInfo, so subscribers can fetch the window
        /// settings again.
        /// </summary>
        public event EventHandler RefreshSmartPartInfo;

        #endregion All

        #region event related methods

        /// <summary>
        /// Performs the setup that needs the injected controller. Construction cannot do it because
        /// the controller is set after the constructor runs.
        /// </summary>
        protected
        override
        void
        OnLoad(
            EventArgs e)
        {
            // Comes first because it loads resources, wires the presenter events, disables the
            // action buttons and shows the zero-progress text from NumberOfDocuments.
            InitializeControls();

            // Binds the combo, the text box, the grid and the execute button to controller data.
            // Grouping further down needs the grid to have a data source already.
            InitializeDataBindings();

            // Hides the combo and the two presenters, leaving the text box as the visible default
            // until a field is chosen.
            InitializeEditControls();

            // Adds the GroupName grouping and expands the groups of the grid bound just above.
            InitializeResultFieldsGrid();

            // Done at load rather than in the constructor because ParentForm is normally set only
            // once the control sits inside a form. If there is no parent form yet, no closing
            // handler is attached.
            InitializeParentFormEvents();

            base.OnLoad(e);
        }

        #endregion

        #region private properties

        /// <summary>
        /// property for current selected field in multi-index-dialog
        /// </summary>
        private MultiIndexField CurrentSelectedField { get; set; }

        /// <summary>
        /// property for current selected value field in grid of results
        /// </summary>
        private MultiIndexValueField CurrentSelectedValueField { get; set; }

        /// <summary>
        /// Set to true only by SelectFieldWithoutSelectEvent, for the span of a programmatic combo
        /// selection. OnFieldListSelectedValueChanged then still switches the edit control but
        /// skips Controller.ChangeMultiIndexField.
        /// </summary>
        private
        Boolean
        DisableFieldSelectEvent
        {
            // Auto-property; false by default, so user selections inform the controller.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets <see cref="Dictionary{TKey, TValue}" /> with related <see cref="Action{MultiIndexField}" />s for UI-expressions
        /// for value-field edit-controls settings like visilness, caption, hint, format, mask, chars, list etc.
        /// </summary>
        private
        IReadOnlyDictionary<MultiIndexControlType, Action<MultiIndexField>>
        EditControlSwitcher
        {
            // Built on first use and reused afterwards. All four actions close over the same four
            // designer controls.
            get
            {
                // Null only before the first access, so the dictionary is built once per view.
                if (_editControlSwitcher == null)
                {
                    // Each action shows the control for its type and hides the other three, but
                    // only when its control is not already visible, so switching between two
                    // fields of the same type changes nothing on screen. Example: going from a
                    // list field to a text field shows extTextBoxFormatValue, hides the combo and
                    // both presenters, then formats the text box. Only the text-box action runs
                    // ApplyFormatting, and it runs it every time, so two consecutive text fields
                    // each get their own mask and format.
                    _editControlSwitcher = new Dictionary<MultiIndexControlType, Action<MultiIndexField>>()
                    {
                        { MultiIndexControlType.ValueInputBox, ( MultiIndexField @field ) => { if ( !extTextBoxFormatValue.Visible ) { SwitchEditControl( extTextBoxFormatValue, true ); SwitchEditControl( extGridCombo, false ); SwitchEditControl( hierarchicalItemPresenter, false ); SwitchEditControl( multiIndexBrowseItemPresenter, false ); } ApplyFormatting( extTextBoxFormatValue, @field ); } },
                        { MultiIndexControlType.ValueInputComboBox, ( MultiIndexField @field ) => { if ( !extGridCombo.Visible ) { SwitchEditControl( extGridCombo, true ); SwitchEditControl( extTextBoxFormatValue, false ); SwitchEditControl( hierarchicalItemPresenter, false ); SwitchEditControl( multiIndexBrowseItemPresenter, false ); } } },
                        { MultiIndexControlType.ValueInputHierarchicalTreeView, ( MultiIndexField @field ) => { if ( !( hierarchicalItemPresenter.Visible ) ) { SwitchEditControl( hierarchicalItemPresenter, true ); SwitchEditControl( extGridCombo, false ); SwitchEditControl( extTextBoxFormatValue, false ); SwitchEditControl( multiIndexBrowseItemPresenter, false ); } } },
                        { MultiIndexControlType.ValueInputBrowsingInformation, ( MultiIndexField @field ) => { if ( !( multiIndexBrowseItemPresenter.Visible ) ) { SwitchEditControl( multiIndexBrowseItemPresenter, true ); SwitchEditControl( hierarchicalItemPresenter, false ); SwitchEditControl( extGridCombo, false ); SwitchEditControl( extTextBoxFormatValue, false ); } } }
                    };
                }

                // Control types missing from this dictionary fall through in
                // SwitchEditControlBasedOnField and leave the current control as it is.
                return _editControlSwitcher;
            }
        }

        #endregion

        #region private methods

        #region initializations for view display

        /// <summary>
        /// <para>initialize controls of multi-index-dialog-view</para>
        /// </summary>
        private
        void
        InitializeControls()
        {
            // set hint-text of multi-index-dialog from according Doctypes-resource
            this.textBoxHint.Rtf = this.Controller.ResourceDataManager.Get<String>( "Torderel_PeldeRel_AppComponents_Microparts_MultiIndexDialog_Hint", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text" );

            // set button images from Doctypes-resource
            this.hierarchicalItemPresenter.SetBrowseButtonImage( this.Controller.ResourceDataManager.Get<Bitmap>( "FI_Uebersicht_16x16", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image" ) );
            // The hierarchical presenter receives both a browse image and a clear image. Its clear
            // button then fires ClearItemRequested, handled in OnClearItemRequestedClicked.
            this.hierarchicalItemPresenter.SetClearButtonImage( this.Controller.ResourceDataManager.Get<Bitmap>( "FI_Loeschen_16x16", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image" ) );
            // Tree requests are handed to the controller together with the current field; results
            // come back as a HierarchicalDataItem notification.
            this.hierarchicalItemPresenter.TreeRequested += OnTreeRequestedClicked;
            // Clearing only resets the presenter's value to the empty item; the controller is not
            // told.
            this.hierarchicalItemPresenter.ClearItemRequested += OnClearItemRequestedClicked;
            // The browse presenter uses the same clear image as the hierarchical presenter.
            this.multiIndexBrowseItemPresenter.SetClearButtonImage( this.Controller.ResourceDataManager.Get<Bitmap>( "FI_Loeschen_16x16", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image" ) );
            // Button image for starting the browsing dialog.
            this.multiIndexBrowseItemPresenter.SetBrowsingButtonImage( this.Controller.ResourceDataManager.Get<Bitmap>( "FI_Auswahldialog_16x16", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image" ) );
            // Browsing is started through the controller with the current field; the resulting
            // list comes back through the ListOfPossibleValues notification.
            this.multiIndexBrowseItemPresenter.StartBrowsingRequested += OnStartBrowsingRequestedClicked;
            // Clearing a browse selection is routed to Controller.RequestResetSelection rather
            // than done locally.
            this.multiIndexBrowseItemPresenter.ClearItemsRequested += OnClearBrowsableRequestedClicked;

            // disable action-buttons
            EnableResultFieldAction( false );
            // The OK button and the text and combo inputs stay off until a real field is chosen;
            // OnFieldListSelectedValueChanged enables them through SwitchEditControlBasedOnField.
            EnableEditOkAction( false );

            // adjust background-colors
            AdjustBackColorOfHintControls();

            // initialize multi-index process-state
            UpdateMultiIndexingProcessState( 0, this.Controller.NumberOfDocuments );

            // initialize progress-bar of multi-index-dialog
            InitializeProgressBar();

            // disable action-buttons
            this.buttonCancelMultiIndexing.Enabled = false;
        }

        /// <summary>
        /// adjust back-color of hint-controls to back-color of multi-index-dialog
        /// </summary>
        private
        void
        AdjustBackColorOfHintControls()
        {
            // Makes the read-only hint box blend into the dialog background instead of looking
            // like an input field.
            this.textBoxHint.BackColor = this.BackColor;
            // The same applies to the per-field hint box on the right, which UpdateFieldHint
            // fills.
            this.textBoxAdditionalInfo.BackColor = this.BackColor;
        }

        /// <summary>
        /// initialize smart-part-info of multi-index-view
        /// </summary>
        private
        void
        InitializeWindowsSmartPartInfo()
        {
            // Registers buttonCancel as the window's cancel button. The button has no Click
            // handler of its own in this class.
            this.windowSmartPartInfo1.CancelButton = this.buttonCancel;
            // Applies the static lower size limit.
            this.windowSmartPartInfo1.MinimumSize = DialogMinimumSize;
            // Applies the static upper size limit.
            this.windowSmartPartInfo1.MaximumSize = DialogMaximumSize;
            // No maximize box, so the window cannot jump past DialogMaximumSize in one click.
            this.windowSmartPartInfo1.MaximizeBox = false;
            // No minimize box either.
            this.windowSmartPartInfo1.MinimizeBox = false;
            // A sizable border lets the user resize within the two limits.
            this.windowSmartPartInfo1.BorderStyle = FormBorderStyle.Sizable;
            // Opens centered on the screen.
            this.windowSmartPartInfo1.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// <para>initializes the databinding of multi-index-dialog-view</para>
        /// </summary>
        private
        void
        InitializeDataBindings()
        {
            #region databinding of combobox for field-list

            // field-list => combobox
            this.cboFieldList.DataSource = Controller.FieldList;
            // Items show their DisplayName in the drop-down.
            this.cboFieldList.DisplayMember = "DisplayName";
            // Because the value member is the MultiIndexField object itself, SelectedValue yields
            // the field. That is why the selection handler casts SelectedValue to MultiIndexField
            // and why GetField results are assigned straight back to SelectedValue.
            this.cboFieldList.ValueMember = "MultiIndexField";

            // NO selection at startup
            this.cboFieldList.SelectedItem = null;

            #endregion

            #region databindings of value-edit-controls

            // binding of default value-field
            this.extTextBoxFormatValue.DataBindings.Add( "Text", this.Controller.FieldValue, "Value", false, DataSourceUpdateMode.OnPropertyChanged );

            #endregion

            #region databinding of values-grid

            // The grid sees the controller's ResultFieldList through its own BindingSource,
            // separate from the designer's bindingSource field.
            this.gridFieldValues.DataSource = new BindingSource() { DataSource = this.Controller.ResultFieldList };
            // With automatic handling switched off, regrouping, expanding and disabling hidden
            // rows happen only when the controller reports a ResultFieldList change and
            // RefreshResultFieldsGrid runs.
            this.gridFieldValues.DataSourceChangedOption = DataSourceChangedOptions.None;

            #endregion

            #region databinding for button-enablements

            // The execute button follows the controller's ResultFieldsPresent. Direct writes to
            // buttonExecute.Enabled in SwitchFieldLock, ResetMultiIndexDialog and
            // OnButtonExecuteClicked compete with this binding until the controller next reports
            // the property.
            this.buttonExecute.DataBindings.Add( "Enabled", this.Controller, "ResultFieldsPresent", false, DataSourceUpdateMode.OnPropertyChanged );

            #endregion
        }

        /// <summary>
        /// <para>initializes the edit-controls of multi-index-dialog-view</para>
        /// </summary>
        private
        void
        InitializeEditControls()
        {
            // set all edit-controls on default switch (e.g. at startup of multi-index-dialog)
            SwitchEditControl( this.extGridCombo, false );
            // The hierarchical presenter starts hidden and disabled.
            SwitchEditControl( this.hierarchicalItemPresenter, false );
            // The browse presenter starts hidden as well. The text box is not touched here, so it
            // stays visible as the startup default.
            SwitchEditControl( this.multiIndexBrowseItemPresenter, false );
        }

        /// <summary>
        /// <para>initializes the result-grid of multi-index-dialog-view</para>
        /// </summary>
        private
        void
        InitializeResultFieldsGrid()
        {
            // adjust grouping of grid
            AdjustGrouping();
        }

        /// <summary>
        /// initialize the progress-bar of multi-index-dialog
        /// </summary>
        private
        void
        InitializeProgressBar()
        {
            // set number-of-all-documents as maximum of progress-bar
            this.progressBarMultiIndex.Maximum = this.Controller.NumberOfDocuments;
            // set step-value for one job done
            this.progressBarMultiIndex.Step = 1;
        }

        /// <summary>
        /// initialize parent-form-events
        /// </summary>
        private
        void
        InitializeParentFormEvents()
        {
            // The closing hook exists only when the view is hosted in a form at load time;
            // otherwise closing is never intercepted.
            if ( this.ParentForm != null )
            {
                // OnParentFormClosing uses this hook to ask the user before a running bulk job is
                // interrupted.
                this.ParentForm.FormClosing += OnParentFormClosing;
            }
        }

        #endregion


        #region button-action-status

        /// <summary>
        /// <para>switch actions of buttons for adaption of value-field</para>
        /// </summary>
        /// <param name="enabled"></param>
        private
        void
        EnableResultFieldAction(
            Boolean enabled )
        {
            // Edit and clear act on the grid row remembered in CurrentSelectedValueField, so both
            // are switched together.
            this.buttonEditField.Enabled = enabled;
            // Under field lock, OnGridFieldValuesSelectionChanged enables only this clear button.
            this.buttonClearField.Enabled = enabled;
        }

        /// <summary>
        /// Deactivate enter-field-value
        /// </summary>
        /// <param name="enabled"></param>
        private
        void
        EnableEditOkAction(
            Boolean enabled )
        {
            // The text input is disabled together with OK, so nothing can be typed before a valid
            // field is chosen.
            this.extTextBoxFormatValue.Enabled = enabled;
            // The combo input is switched the same way. The two presenters are not touched here,
            // only by SwitchEditControl.
            this.extGridCombo.Enabled = enabled;
            // Without an enabled OK button no value can be passed to the controller.
            this.buttonOk.Enabled = enabled;
        }

        #endregion

        #region grid adjustment

        /// <summary>
        /// <para>adjust the DXGrid from framework-grid-control</para>
        /// </summary>
        private
        void
        AdjustGrouping()
        {
            // allow grouping
            this.gridFieldValues.AllowGroupBy = true;
            // activate grouping by group-name
            this.gridFieldValues.AddGroupByColumns( 0, new String[] { "GroupName" } );

            // refresh grouping and selection
            RefreshResultFieldsGrid();
        }

        /// <summary>
        /// <para>adjust the DXGrid from framework-grid-control</para>
        /// </summary>
        private
        void
        RefreshResultFieldsGrid()
        {
            // refresh sorting
            this.gridFieldValues.RefreshSort( 0 );
            // expand
            this.gridFieldValues.ExpandAll();
            // or/and check for disabled rows <-> reconsider for changed multi-indexify-result
            CheckForDisabledGridRows();
        }

        /// <summary>
        /// <para>check grid-view for results of multi-indexify process</para>
        /// </summary>
        private
        void
        CheckForDisabledGridRows()
        {
            // get all grid-rows
            IList<GridRow> gridRows = this.gridFieldValues.GetRows();
            // A null or empty row list means there is nothing to disable.
            if ( gridRows != null && gridRows.Count > 0 )
            {
                // Walks every row, including group rows, which the next check skips.
                foreach ( GridRow gridRow in gridRows )
                {
                    // check only data-rows
                    if ( gridRow.IsDataRow )
                    {
                        // check for type of result-value-field-view-model
                        ResultValueFieldViewModel valueFieldViewModel = gridRow.BindedObject as ResultValueFieldViewModel;
                        // Only rows bound to a ResultValueFieldViewModel carry the Hidden flag;
                        // other bound objects are ignored.
                        if ( valueFieldViewModel != null )
                        {
                            // check if marked as deleted
                            if ( valueFieldViewModel.Hidden )
                            {
                                // disable grid-row
                                gridRow.Activation = Activation.Disabled;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region progress

        /// <summary>
        /// update multi-index-process-state for display in multi-index-view
        /// </summary>
        /// <param name="currentDoc">step/work-item of all</param>
        /// <param name="numberOfDocs">all steps/work-items</param>
        private
        void
        UpdateMultiIndexingProcessState(
            Int32 currentDoc,
            Int32 numberOfDocs )
        {
            // Builds the progress label from scratch each time, so no earlier count text remains.
            var updateText = new System.Text.StringBuilder( "Aktueller Fortschritt der Massenindexierung: " );
            // A count of zero gets a wording without a document number. Example: (0, 25) yields
            // the placeholder wording with 25, while (3, 25) yields "3 von 25 Dokumenten
            // indexiert".
            if ( currentDoc == 0 )
            {
                // The current culture formats the total.
                updateText.Append( String.Format( CultureInfo.CurrentCulture, "<kein Dokument> von {0} Dokumenten indexiert", numberOfDocs ) );
            }
            else
            {
                // Both numbers are formatted with the current culture.
                updateText.Append( String.Format( CultureInfo.CurrentCulture, "{0} von {1} Dokumenten indexiert", currentDoc, numberOfDocs ) );
            }
            // The only place the label text is set after startup; both the progress notification
            // and a reset pass through here.
            this.labelProgressMultiIndexing.Text = updateText.ToString();
        }

        /// <summary>
        /// update multi-index-process and set related messages on UI
        /// </summary>
        private
        void
        UpdateMultiIndexingProgress()
        {
            // increase progress-bar by one
            this.progressBarMultiIndex.PerformStep();
        }

        #endregion

        #region adapt edit-controls for current selected field

        /// <summary>
        /// refresh grid-view for possible values of current-selected field
        /// </summary>
        /// <param name="dataSourceType">type of data-source for refreshing possible-values view</param>
        private
        void
        RefreshDataBindingOfValuesGrid(
            String dataSourceType )
        {
            #region possible-value-list

            // Only "LIST" has a branch. A "TREE" request from the TreeOfPossibleValues
            // notification falls through and changes nothing.
            if ( dataSourceType == "LIST" )
            {
                // A visible browse presenter receives the list itself; otherwise the list goes
                // into the combo, whether or not the combo is visible.
                if ( this.multiIndexBrowseItemPresenter.Visible )
                {
                    // update presentation list
                    this.multiIndexBrowseItemPresenter.UpdateList( this.Controller.ListOfPossibleValues, this.Controller.EditingInfo );
                }
                else
                {
                    // Datenquelle fuer Grid aktualisieren
                    this.extGridCombo.DataSource = new System.Windows.Forms.BindingSource() { DataSource = this.Controller.ListOfPossibleValues };
                    // DisplayMember von Controller abfragen
                    this.extGridCombo.DisplayMember = this.Controller.EditingInfo.DisplayMember;
                    // Display and value member are the same column, so SelectedValue is the
                    // displayed value. GetValueFromEditControl returns it as fieldObject, and
                    // RefreshEditControlValue restores it from ValueObject.
                    this.extGridCombo.ValueMember = this.Controller.EditingInfo.DisplayMember;
                }

                // Returns as soon as the list case is handled.
                return;
            }

            #endregion
        }

        /// <summary>
        /// <para>switch visible state of edit-control and its label</para>
        /// </summary>
        /// <param name="editControl"></param>
        /// <param name="visible"></param>
        private
        void
        SwitchEditControl(
            Control editControl,
            Boolean visible )
        {
            // A null control is ignored, so the calling actions need no checks of their own.
            if ( editControl != null )
            {
                // Visibility is the flag the rest of the class reads to decide which control holds
                // the value.
                editControl.Visible = visible;
                // Enabled is tied to visibility so a hidden control cannot keep focus or accept
                // input.
                editControl.Enabled = visible;
            }
        }

        /// <summary>
        /// <para>switch edit-control-type of field-value-input</para>
        /// </summary>
        /// <param name="newField">current-field <see cref="MultiIndexField" /></param>
        private
        void
        SwitchEditControlBasedOnField(
            MultiIndexField newField )
        {
            // Callers pass the combo's selected field, which is already checked for null, so this
            // guards only direct misuse.
            if ( newField == null )
            {
                // Thrown before the field object is changed in any way.
                throw new ArgumentNullException( "newField", "NO field given!" );
            }

            // An undefined control type is rewritten on the field object itself, so later reads of
            // this field see ValueInputBox. GetValueFromEditControl repeats this mapping locally
            // for fields that never pass through here.
            if ( newField.ControlType == MultiIndexControlType.NotDefined )
            {
                // use default control
                newField.ControlType = MultiIndexControlType.ValueInputBox;
            }

            // check for NOT $EMPTY$-field
            if ( !String.Equals( newField.PhysicalName, "$EMPTY$", StringComparison.Ordinal ) )
            {
                // activate edit-control
                EnableEditOkAction( true );

                // set right edit-control
                if ( this.EditControlSwitcher.ContainsKey( newField.ControlType ) )
                {
                    // Runs the action for the field's type: it shows the matching control and, for
                    // text fields, applies the field's formatting.
                    this.EditControlSwitcher[ newField.ControlType ]( newField );
                }
            }
            else
            {
                // instead of combo-edit use default text-box-edit for $EMPTY$-field
                if ( this.EditControlSwitcher.ContainsKey( newField.ControlType ) )
                {
                    // use read-only-control for $EMPTY$-field
                    this.EditControlSwitcher[ newField.ControlType ]( newField );
                    // The placeholder field still gets its type's control, but the text box is
                    // disabled so nothing can be typed. OK stays disabled because the caller has
                    // already turned it off.
                    this.extTextBoxFormatValue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// <para>get value of current-selected field from according edit-control</para>
        /// </summary>
        /// <param name="fieldValue"></param>
        /// <param name="selectedObject"></param>
        private
        void
        GetValueFromEditControl( out String fieldValue, out Object fieldObject, out DataRow selectedObject, out MultiIndexHierarchicalDataItem dataItem )
        {
            // check for current field
            GuardCurrentField( this.CurrentSelectedField );

            // init. parameters
            fieldValue = null;
            // All four outputs start as null. Each branch fills only those that belong to its
            // control type, so the controller can tell the input kind from which outputs are set.
            fieldObject = null;
            // Stays null for text and tree fields.
            selectedObject = null;
            // Set only by the tree branch.
            dataItem = null;

            // The scope wraps the whole read, so it is closed even when the inconsistency
            // exception below is thrown.
            using ( IRecorderScope recorder = DmsRecorder.RecordScope( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.GetValueFromEditControl, this.CurrentSelectedField.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this ) )
            {
                // map from NotDefined to default cotrol
                MultiIndexControlType controlType = (this.CurrentSelectedField.ControlType == MultiIndexControlType.NotDefined ? MultiIndexControlType.ValueInputBox : this.CurrentSelectedField.ControlType);
                // Records the control type after NotDefined has been mapped to ValueInputBox.
                recorder.RecordInformation( controlType.ToString() );

                // for consistency check: at most visible control-type should fill value
                Boolean inconsistent = false;

                // A control type outside these four cases leaves every output null and raises no
                // inconsistency.
                switch ( controlType )
                {
                    // Text field: the value is the text box content.
                    case MultiIndexControlType.ValueInputBox:

                        // The field's type must match the control that is shown; a mismatch is
                        // flagged here and thrown after the switch.
                        if ( !this.extTextBoxFormatValue.Visible )
                        {
                            // Only a flag at this point, so the value is still read and recorded
                            // before the throw.
                            inconsistent = true;
                        }

                        // get edited value from text-box
                        fieldValue = this.extTextBoxFormatValue.Text;
                        // Marks in the trace which control supplied the value.
                        recorder.RecordInformation( "value from textbox" );

                        // check for NullValue entered
                        if ( String.Equals( fieldValue, this.extTextBoxFormatValue.NullValueText, StringComparison.Ordinal ) )
                        {
                            // Text equal to the prompt text counts as no input, so the prompt is
                            // never passed on as a value.
                            fieldValue = null;
                        }

                        // Text fields fill only fieldValue.
                        break;

                    // List field: the value comes from the combo selection.
                    case MultiIndexControlType.ValueInputComboBox:

                        // Same visibility check for the combo.
                        if ( !this.extGridCombo.Visible )
                        {
                            // Flags the mismatch for the throw after the switch.
                            inconsistent = true;
                        }

                        // get selected value from combo-box
                        fieldObject = this.extGridCombo.SelectedValue;
                        // When the combo is fed from a DataTable or DataView, its items are
                        // DataRowView, and the row underneath is passed on. With any other item
                        // type selectedObject stays null.
                        DataRowView selectedRow = this.extGridCombo.SelectedItem as DataRowView;
                        // With no selection there is no row to pass on.
                        if ( selectedRow != null )
                        {
                            // The underlying DataRow gives the controller access to all columns,
                            // not only the display member.
                            selectedObject = selectedRow.Row;
                        }
                        // Trace marker for the combo path.
                        recorder.RecordInformation( "value from combo" );

                        // Combo fields fill fieldObject and, if available, selectedObject.
                        break;

                    // Tree field: the value is the presenter's current data item.
                    case MultiIndexControlType.ValueInputHierarchicalTreeView:

                        // Same visibility check for the hierarchical presenter.
                        if ( !this.hierarchicalItemPresenter.Visible )
                        {
                            // Flags the mismatch for the throw after the switch.
                            inconsistent = true;
                        }

                        // get value from hierarchical-data-source
                        dataItem = this.hierarchicalItemPresenter.Value;
                        // Only dataItem is filled; this branch writes no trace entry.
                        break;

                    // Browse field: the value comes from the browse presenter's list selection.
                    case MultiIndexControlType.ValueInputBrowsingInformation:

                        // Same visibility check for the browse presenter.
                        if ( !this.multiIndexBrowseItemPresenter.Visible )
                        {
                            // Flags the mismatch for the throw after the switch.
                            inconsistent = true;
                        }

                        // get value from browse-controls
                        fieldObject = this.multiIndexBrowseItemPresenter.SelectedListEntryValue;
                        // The browse presenter provides both the selected value and the selected
                        // row, like the combo path.
                        DataRowView selectedListItemRow = this.multiIndexBrowseItemPresenter.SelectedListItem;
                        // May be null when nothing is selected in the browse list.
                        if ( selectedListItemRow != null )
                        {
                            // Passes on the underlying DataRow of the browse selection.
                            selectedObject = selectedListItemRow.Row;
                        }
                        // Trace marker for the browse path.
                        recorder.RecordInformation( "value from the browsable itempresenter" );
                        // Browse fields fill fieldObject and, if available, selectedObject.
                        break;
                }
                // check for inconsistency
                if ( inconsistent )
                {
                    // Thrown after the outputs are set, so callers see no value. OnButtonOkClicked
                    // logs it unless IsSystemException reports it; the validating handler does not
                    // catch it.
                    throw new DmsAppComponentsPresentationException( String.Format( CultureInfo.CurrentCulture, "inconsistent UI-date for control-type {0} ({1})", controlType, this.CurrentSelectedField.PhysicalName ) );
                }
            }
        }

        /// <summary>
        /// defensive behavior for unmet preconditions
        /// </summary>
        /// <param name="currentField"></param>
        private
        void
        GuardCurrentField(
            MultiIndexField currentField )
        {
            // No field means GetValueFromEditControl cannot know which control to read.
            if ( currentField == null )
            {
                // Thrown when OK or validation runs while CurrentSelectedField is null, for
                // example after the placeholder field was selected.
                throw new ArgumentNullException( "currentField", "NO current-field given!" );
            }
            // The physical name is required because it goes into the trace scope and the
            // inconsistency message.
            if ( String.IsNullOrEmpty( currentField.PhysicalName ) )
            {
                // Empty and null names are rejected alike.
                throw new ArgumentException( "NO physical-name in currentField!" );
            }
        }

        #endregion

        #region value-field-hint adjustment

        /// <summary>
        /// <para>update edit-hint from resources</para>
        /// </summary>
        /// <param name="currentField"></param>
        private
        void
        UpdateFieldHint(
            MultiIndexField currentField )
        {
            // A null field leaves the current hint untouched.
            if ( currentField != null )
            {
                // is hint present
                if ( !String.IsNullOrEmpty( currentField.HintResourceKey ) &&
                    !String.IsNullOrEmpty( currentField.HintResourceHandlerKey ) )
                {
                    // get details about hint from resource-manager
                    try
                    {
                        // Both keys must be present; a hint is the resource text looked up by the
                        // key inside the named handler.
                        String hint = this.Controller.ResourceDataManager.Get<String>( currentField.HintResourceKey, currentField.HintResourceHandlerKey );
                        // An empty resource string clears the hint box, like a field without hint
                        // keys.
                        if ( !String.IsNullOrEmpty( hint ) )
                        {
                            // Text containing the RTF header is loaded as rich text. Plain text
                            // assigned to Rtf would not parse, so it goes to Text instead.
                            if ( hint.Contains( "{\\rtf1" ) )
                            {
                                // Rich-text hints keep their formatting.
                                this.textBoxAdditionalInfo.Rtf = hint;
                            }
                            else
                            {
                                // Plain hints are shown as they are.
                                this.textBoxAdditionalInfo.Text = hint;
                            }
                        }
                        else
                        {
                            // clear info-field
                            ClearAdditionalInfo();
                        }
                    }
                    catch ( Exception exception )
                    {
                        // Programmfehler
                        if ( exception.IsSystemException() )
                        {
                            // Only system-level errors escape; any other lookup failure is
                            // swallowed and the previous hint stays on screen.
                            throw;
                        }

                        // preconditioned NOT to happen: so NO handling
                    }
                }
                else
                {
                    // clear info-field
                    ClearAdditionalInfo();
                }
            }
        }

        /// <summary>
        /// clear hint-text of additional-info
        /// </summary>
        private
        void
        ClearAdditionalInfo()
        {
            // Resets only Text. The selection handler also clears Rtf when it empties the box.
            this.textBoxAdditionalInfo.Text = String.Empty;
        }

        #endregion

        #region refresh edit-controls for different value

        /// <summary>
        /// <para>refresh edit-controls by converted/processed value-field</para>
        /// </summary>
        /// <param name="field">current field for adaptions</param>
        private
        void
        RefreshEditControlValue(
            MultiIndexValueField field )
        {
            // A null value field changes nothing.
            if ( field != null )
            {
                // refresh value for default text-box
                if ( this.extTextBoxFormatValue.Visible )
                {
                    // Each visible control receives its own member of the value field: the text
                    // box its Value string.
                    this.extTextBoxFormatValue.Text = field.Value;
                }

                // refresh value for combo-box
                if ( this.extGridCombo.Visible )
                {
                    // The combo is selected by ValueObject, which matches the display-member value
                    // set as ValueMember.
                    this.extGridCombo.SelectedValue = field.ValueObject;
                }

                // refresh value for hierarchical-presenter
                if ( this.hierarchicalItemPresenter.Visible )
                {
                    // The hierarchical presenter receives the stored data item.
                    this.hierarchicalItemPresenter.Value = field.HierarchicalDataObject;
                }

                // refresh value for browsable-presenter
                if ( this.multiIndexBrowseItemPresenter.Visible )
                {
                    // The browse presenter receives the whole value field and refreshes itself
                    // from it.
                    this.multiIndexBrowseItemPresenter.RefreshEditControl( field );
                }
            }
        }

        /// <summary>
        /// <para>apply current-field-formatting-rules to edit-control</para>
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="field"></param>
        private
        void
        ApplyFormatting(
            ExtendedTextBox textBox,
            MultiIndexField field )
        {
            // check arguments
            if ( textBox != null && field != null )
            {
                // reset to basic settings
                try
                {
                    // allow formatting
                    textBox.TorderelFormatType = FormatType.None;
                    // no formats
                    textBox.FormatString = String.Empty;
                    // Both mask settings are cleared first, so masks from the previously selected
                    // field do not carry over when the new field defines none.
                    textBox.InputMask = String.Empty;
                    // Allowed characters are cleared for the same reason.
                    textBox.InputChars = String.Empty;
                }
                catch ( Exception exception )
                {
                    // Programmfehler
                    if ( exception.IsSystemException() )
                    {
                        // Errors during the reset are swallowed unless IsSystemException reports
                        // them.
                        throw;
                    }

                    // ... else just let go
                }

                // apply current settings
                try
                {
                    // Receives the parsed format type.
                    FormatType result;
                    // The field's format type string must name a FormatType member exactly, since
                    // TryParse is case-sensitive here. An unparsable or empty string leaves the
                    // type at None.
                    if ( !String.IsNullOrEmpty( field.FormatType ) && Enum.TryParse( field.FormatType, out result ) )
                    {
                        // Set before the format string and mask, in the same order as in the reset
                        // above.
                        textBox.TorderelFormatType = result;
                    }
                    // Each setting is applied only when the field defines it. Example: a field
                    // with a format string but no mask ends with that string and an empty mask.
                    if ( !String.IsNullOrEmpty( field.FormatString ) )
                    {
                        // Applies the field's format string.
                        textBox.FormatString = field.FormatString;
                    }
                    // An empty mask keeps the cleared mask.
                    if ( !String.IsNullOrEmpty( field.InputMask ) )
                    {
                        // Applies the field's input mask.
                        textBox.InputMask = field.InputMask;
                    }
                    // An empty character set keeps the cleared set.
                    if ( !String.IsNullOrEmpty( field.InputChars ) )
                    {
                        // Applies the field's allowed characters.
                        textBox.InputChars = field.InputChars;
                    }
                }
                catch ( Exception exception )
                {
                    // Programmfehler
                    if ( exception.IsSystemException() )
                    {
                        // Errors while applying are swallowed unless IsSystemException reports
                        // them, so the text box keeps whatever settings were applied before the
                        // failure.
                        throw;
                    }
                    // else do NOT break with exceptions ( => ignore preconditions )
                }
            }
        }

        #endregion

        #region LOL methods (formerly "LingsToDo")

        /// <summary>
        /// get row from grid-row-selection (depending on grid-behavior with RadRow == False)
        /// </summary>
        /// <param name="currentSelection">current selection from grid</param>
        /// <returns>current grid-row</returns>
        private
        GridRow
        GetGridRowFromSelection(
            GridSelection currentSelection )
        {
            // Null is returned when there is no selection or no selected rows.
            GridRow row = null;

            // A missing selection object only writes a trace entry.
            if ( currentSelection != null )
            {
                // check for explicite selected rows
                if ( currentSelection.Rows != null && currentSelection.Rows.Count > 0 )
                {
                    // With several rows selected, only the first one is used.
                    row = currentSelection.Rows[ 0 ];
                }
                else
                {
                    // Verbose trace entry for a selection without rows.
                    DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.GetGridRowFromSelection, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO rows selected" );
                }
            }
            else
            {
                // Verbose trace entry for a missing selection object.
                DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.GetGridRowFromSelection, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO current selection" );
            }

            // Callers check for null before using the row.
            return row;
        }

        /// <summary>
        /// set ui-field-lock to active and set field-selection and according editing
        /// </summary>
        /// <param name="lockField"></param>
        private
        void
        SwitchToFieldLock(
            MultiIndexValueField lockField )
        {
            // Receives the controller's MandatoryNextField; null does nothing and leaves the
            // dialog unlocked.
            if ( lockField != null )
            {
                // The value field is matched to the combo entry by physical name.
                MultiIndexField field = GetField( lockField.PhysicalName );

                // No match in the field list means no selection and no lock.
                if ( field != null )
                {
                    // set active field
                    this.cboFieldList.SelectedValue = field;
                    // Selecting through SelectedValue runs OnFieldListSelectedValueChanged, which
                    // tells the controller. Focus then moves to the edit control once the current
                    // event has finished.
                    SelectCurrentFieldValue();

                    // adjust field-lock for current field
                    GoToFieldLockMode();
                }
            }
        }

        /// <summary>
        /// release ui-field-lock
        /// </summary>
        private
        void
        ReleaseFieldLock()
        {
            // set all to active ==> lock off
            SwitchFieldLock( true );

            // check for empty selection in grid-view
            if ( this.gridFieldValues.SelectedValue == null )
            {
                // disable edit-actions
                EnableResultFieldAction( false );
            }

            // switch off field-lock
            this.Controller.FieldLock = false;
            // Clears both controller flags after the UI has been unlocked, so the next controller
            // notification sees a free state.
            this.Controller.MandatoryNextField = null;
        }

        /// <summary>
        /// set ui to field-lock-mode
        /// </summary>
        private
        async void
        GoToFieldLockMode()
        {
            // little delay for combo-selection view repaint
            await Task.Delay( 50 );

            // set forced field
            SwitchFieldLock( false );

            // switch on field-lock-mode
            this.Controller.FieldLock = true;
        }

        /// <summary>
        /// <para>switch on/off field-lock: ONLY</para>
        /// <para>* field-selection</para>
        /// <para>* edit- and field-actions</para>
        /// <para>* start-multi-index-button</para>
        /// <para>are enabled/disabled</para>
        /// </summary>
        /// <param name="enable">switch lock: true =&amp;gt; unlock | false =&amp;gt; lock</param>
        private
        void
        SwitchFieldLock(
            Boolean enable )
        {
            // The field combo is locked so the user stays on the mandatory field.
            this.cboFieldList.Enabled = enable;
            // Edit is locked as well, while the clear button stays usable under the lock.
            this.buttonEditField.Enabled = enable;
            // Execute is locked; releasing the lock re-enables it without consulting
            // ResultFieldsPresent.
            this.buttonExecute.Enabled = enable;
        }

        /// <summary>
        /// <para>get one multi-index-field by physical-name</para>
        /// </summary>
        /// <param name="physicalName"></param>
        /// <returns></returns>
        private
        MultiIndexField
        GetField(
            String physicalName )
        {
            // Null and empty names are both rejected with ArgumentNullException.
            if ( String.IsNullOrEmpty( physicalName ) )
            {
                // Callers pass physical names from value fields, so an empty name points to bad
                // data rather than to a missing match.
                throw new ArgumentNullException( "physicalName", "NO physical-name given!" );
            }

            // Returns null when no field matches. SingleOrDefault throws InvalidOperationException
            // when two fields share a physical name, so names in FieldList are expected to be
            // unique.
            return this.Controller.FieldList.Where( ( FieldViewModel fieldViewModel ) => String.Equals( fieldViewModel.MultiIndexField.PhysicalName, physicalName, StringComparison.Ordinal ) ).Select( ( FieldViewModel fieldViewModel ) => { return fieldViewModel.MultiIndexField; } ).SingleOrDefault();
        }

        /// <summary>
        /// <para>set focus to field-value-edit-control</para>
        /// </summary>
        private
        void
        SelectCurrentFieldValue()
        {
            // let this switch after actual action-work has been accomplished
            SynchronizationContext.Current.Post(
                async ( Object state ) =>
                {
                    // Posting to the UI context and waiting lets the current click or selection
                    // finish before focus moves.
                    await Task.Delay( 10 );

                    // set focus to field-view ...
                    this.cboFieldList.Focus();

                    // ... such that TAB-key will set focus to edit-control
                    await Task.Delay( 10 );
                    // Focus is put on the combo first, so this TAB moves on to panelMultiControl,
                    // next in tab order, where the visible edit control sits.
                    SendKeys.Send( "{TAB}" );
                }, null );
        }

        /// <summary>
        /// refresh the view for displaying edit-data currently single until...
        /// </summary>
        /// <param name="hierarchicalItem"></param>
        private
        void
        RefreshHierarchicalItemView(
            MultiIndexHierarchicalDataItem hierarchicalItem )
        {
            // A null item ends here without a trace entry.
            if ( hierarchicalItem != null )
            {
                // Traces under the item's name, so both failure messages below are tied to the
                // item.
                using ( IRecorderScope trace = DmsRecorder.RecordScope( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.RefreshHierarchicalItemView, hierarchicalItem.Name, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this ) )
                {
                    // get selected-field from tree-view-data-item's mapping-data
                    MultiIndexField matchingField = this.Controller.RequestMatchingFieldForHierarchicalDataItem( this.CurrentSelectedField, hierarchicalItem );
                    // The controller decides which field the tree item belongs to; it may differ
                    // from the field currently selected.
                    if ( matchingField != null )
                    {
                        // The controller's field is mapped to the instance held in FieldList,
                        // which is the one the combo can select.
                        MultiIndexField theField = GetField( matchingField.PhysicalName );
                        // A field missing from the combo list is only traced.
                        if ( theField != null )
                        {
                            // make according selection
                            SelectFieldWithoutSelectEvent( theField );

                            // refresh MultiIndexField and value-display in hierarchical-item-presenter
                            RefreshHierarchicalItemPresenterValue( hierarchicalItem );

                            // switch focus to refreshed value
                            SelectCurrentFieldValue();
                        }
                        else
                        {
                            // Trace entry when the mapped field is missing from the combo list.
                            trace.RecordInformation("ERROR: could NOT get theField for '{0}'!", matchingField.PhysicalName);
                        }
                    }
                    else
                    {
                        // Trace entry when the controller returns no field for the item.
                        trace.RecordInformation("ERROR: could NOT get matching-field for '{0}'!", hierarchicalItem.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the combo selection without calling Controller.ChangeMultiIndexField, because
        /// the controller already chose this field. The selection handler still resets the edit
        /// controls and switches the control type, which is why the caller sets the presenter value
        /// afterwards.
        /// </summary>
        private
        void
        SelectFieldWithoutSelectEvent(
            MultiIndexField theField )
        {
            // select field WITHOUT event
            try
            {
                // SelectedValueChanged is raised while the assignment runs, so the handler sees
                // the flag as true.
                DisableFieldSelectEvent = true;
                // make according selection
                this.cboFieldList.SelectedValue = theField;
            }
            finally
            {
                // Reset in finally so that a failure in the handler cannot leave later user
                // selections hidden from the controller.
                DisableFieldSelectEvent = false;
            }
        }

        /// <summary>
        /// refresh the view for displaying edit-data currently single until...
        /// </summary>
        /// <param name="hierarchicalItem"></param>
        private
        void
        RefreshHierarchicalItemPresenterValue(
            MultiIndexHierarchicalDataItem hierarchicalItem )
        {
            // refresh MultiIndexField and value-display in hierarchical-item-presenter
            this.hierarchicalItemPresenter.Value = hierarchicalItem;
        }

        #endregion

        #region  additional view-adaptions

        /// <summary>
        /// <para>reset edit-controls</para>
        /// </summary>
        private
        void
        ResetEditControls()
        {
            // reset hierarchical-item-view
            this.hierarchicalItemPresenter.Value = null;
        }

        /// <summary>
        /// <para>reset multi-index-progress to beginning state</para>
        /// </summary>
        private
        void
        ResetProgressBar()
        {
            // get window-toolkit-progress-bar from progress-view
            FieldInfo fieldInfo = this.progressBarMultiIndex.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance ).Where( ( FieldInfo field ) => field.FieldType == typeof( ProgressBar ) ).SingleOrDefault();
            // Looks for the single private ProgressBar field inside ProgressBarView, because the
            // step counter is reset by setting that inner bar's Value. If no such field exists,
            // the bar is not reset.
            if ( fieldInfo != null )
            {
                // Reading the field and writing Value are guarded together.
                try
                {
                    // The pattern match skips a null field value.
                    if ( fieldInfo.GetValue( this.progressBarMultiIndex ) is ProgressBar progressBar )
                    {
                        // reset to 0
                        progressBar.Value = 0;
                    }
                }
                catch ( Exception exception )
                {
                    // Other failures leave the bar where it was.
                    if ( exception.IsSystemException() )
                    {
                        // System-level errors are passed on.
                        throw;
                    }

                    // defensive coding: if anything goes wrong, just do NOT reset
                }
            }
        }

        #endregion

        #region dialog close or reset

        /// <summary>
        /// <para>close multi-index-dialog</para>
        /// </summary>
        /// <param name="closeRequest"></param>
        private
        void
        CloseMultiIndexDialog(
            Boolean closeRequest )
        {
            // A false request or a control not hosted in a form does nothing.
            if ( closeRequest && this.ParentForm != null )
            {
                // Closing the form raises FormClosing again, which passes through
                // OnParentFormClosing.
                this.ParentForm.Close();
            }
        }

        /// <summary>
        /// <para>reset multi-index-dialog</para>
        /// </summary>
        /// <param name="resetRequest"></param>
        private
        void
        ResetMultiIndexDialog(
            Boolean resetRequest )
        {
            // A false request leaves the dialog as it is.
            if ( resetRequest )
            {
                // reset progress-bar
                ResetProgressBar();

                // reset multi-index process-state to start
                UpdateMultiIndexingProcessState( 0, this.Controller.NumberOfDocuments );

                // reset button-state
                this.buttonExecute.Enabled = true;
                // Cancelling is possible only while a run is active.
                this.buttonCancelMultiIndexing.Enabled = false;

                // OK is re-enabled without checking whether a field is currently selected.
                this.buttonOk.Enabled = true;
            }
        }

        /// <summary>
        /// <para>fire refresh of smart-part-info</para>
        /// </summary>
        private
        void
        FireRefreshSmartPartInfo()
        {
            // Copies nothing; raises the event only when there are subscribers.
            if ( this.RefreshSmartPartInfo != null )
            {
                // Passes this view as the sender.
                this.RefreshSmartPartInfo( this, EventArgs.Empty );
            }
        }

        #endregion

        #region event handling

        #region event handling for MultiIndexDialogController

        /// <summary>
        /// Dispatches on the property name string, so the names must match what the controller
        /// raises exactly. Names such as SetFieldLock, CloseRequest or ResetRequest act as commands
        /// rather than as plain property values. Any other name is ignored.
        /// </summary>
        private
        void
        OnMultiIndexDialogControllerPropertyChanged(
            Object sender,
            PropertyChangedEventArgs e )
        {
            // The grid is refreshed manually because DataSourceChangedOption is None.
            if ( e.PropertyName == "ResultFieldList" )
            {
                // refresh grid-rows in result-grid
                RefreshResultFieldsGrid();
            }
            else if ( e.PropertyName == "ListOfPossibleValues" )
            {
                // refresh data-binding of grid-data-source ==> data-source-list only
                RefreshDataBindingOfValuesGrid( "LIST" );
            }
            else if ( e.PropertyName == "TreeOfPossibleValues" )
            {
                // refresh data-binding of grid-data-source ==> data-source-tree only
                RefreshDataBindingOfValuesGrid( "TREE" );
            }
            else if ( e.PropertyName == "InitialValueField" )
            {
                // refresh edit-control's value for current-field
                RefreshEditControlValue( this.Controller.InitialValueField );
            }
            else if ( e.PropertyName == "SetFieldLock" )
            {
                // go to field-lock - mode
                SwitchToFieldLock( this.Controller.MandatoryNextField );
            }
            else if ( e.PropertyName == "ReleaseFieldLock" )
            {
                // release field-lock for selection of all fields
                ReleaseFieldLock();
            }
            else if ( e.PropertyName == "HierarchicalDataItem" )
            {
                // refresh data-view
                RefreshHierarchicalItemView( this.Controller.HierarchicalDataItem );
            }
            else if ( e.PropertyName == "CurrentDocumentCount" )
            {
                // update current-state of work in progress
                UpdateMultiIndexingProcessState( this.Controller.CurrentDocumentCount, this.Controller.NumberOfDocuments );
                // Each notification advances the bar by exactly one step, whatever the count.
                // Example: with 25 documents and 25 notifications the bar reaches its maximum,
                // while a count that jumps from 3 to 5 in one notification moves it only one step.
                UpdateMultiIndexingProgress();
            }
            else if ( e.PropertyName == "CloseRequest" )
            {
                // close multi-index-dialog
                CloseMultiIndexDialog( this.Controller.CloseRequest );
            }
            else if ( e.PropertyName == "ResetRequest" )
            {
                // reset multi-index-dialog
                ResetMultiIndexDialog( this.Controller.ResetRequest );
            }
        }

        #endregion

        /// <summary>
        /// <para>handle selected field changed event</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnFieldListSelectedValueChanged(
            Object sender,
            EventArgs e )
        {
            // Errors in this handler are logged and swallowed unless IsSystemException reports
            // them, so a failed field switch never reaches the combo.
            try
            {
                // get selected field
                MultiIndexField newField = this.cboFieldList.SelectedValue as MultiIndexField;

                // allow final user-edit in result-view
                ResetEditControls();

                // reset field to input-type default
                this.Controller.ResetFieldValueData();

                // A real field is one that is neither null nor the $EMPTY$ placeholder. Anything
                // else clears the hint, disables OK and leaves CurrentSelectedField null.
                if ( newField != null && !String.Equals( newField.PhysicalName, "$EMPTY$", StringComparison.Ordinal ) )
                {
                    // update hint
                    UpdateFieldHint( newField );

                    // check for changed selection
                    if ( newField != this.CurrentSelectedField )
                    {
                        // switch edit-control
                        SwitchEditControlBasedOnField( newField );

                        // take over for current selection
                        this.CurrentSelectedField = newField;

                        // present field-edit-values for selected field
                        if ( !DisableFieldSelectEvent )
                        {
                            // Skipped while DisableFieldSelectEvent is set. The controller then
                            // loads possible values or an initial value, which come back as
                            // ListOfPossibleValues or InitialValueField notifications.
                            this.Controller.ChangeMultiIndexField( this.CurrentSelectedField );
                        }
                    }
                }
                else
                {
                    // empty hint-field
                    this.textBoxAdditionalInfo.Rtf = String.Empty;
                    // Rtf is cleared first, then Text, so neither rich nor plain hint content
                    // remains.
                    this.textBoxAdditionalInfo.Text = String.Empty;

                    // disable edit-OK action
                    EnableEditOkAction( false );

                    // The placeholder field still switches to its control type, with the text box
                    // disabled; null switches nothing.
                    if ( newField != null )
                    {
                        // rigger switch of edit-control
                        SwitchEditControlBasedOnField( newField );
                    }
                    // set illegal selection if $EMPTY$-field selected
                    this.CurrentSelectedField = null;
                }
            }
            catch ( Exception exception )
            {
                // Programmfehler
                if ( exception.IsSystemException() )
                {
                    // Only system-level errors are rethrown; anything else ends in the error log.
                    throw;
                }

                // Fehlerlog schreiben
                DmsRecorder.RecordError( Reasons.Error, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnFieldListSelectedValueChanged, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", exception );
            }
        }

        /// <summary>
        /// <para>handle click event of button OK (edit value of field)</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnButtonOkClicked(
            Object sender,
            EventArgs e )
        {
            // adjust current values of multi-index-field
            try
            {
                // get parameters for proccessing
                String editedValue;
                // Receives the combo or browse value.
                Object fieldObject;
                // Receives the underlying DataRow of a list selection.
                DataRow selectedObject;
                // Receives the tree item.
                MultiIndexHierarchicalDataItem hierarchicalDataItem;

                // get field values from edit-control
                GetValueFromEditControl( out editedValue, out fieldObject, out selectedObject, out hierarchicalDataItem );

                // pass field-values to select/edit-field-value and adjust current-grid-row-data
                this.Controller.RequestMultiIndexFieldValueGroupforCurrentField( this.CurrentSelectedField, editedValue, fieldObject, selectedObject, hierarchicalDataItem );
            }
            catch ( Exception exception )
            {
                // Programmfehler
                if ( exception.IsSystemException() )
                {
                    // System-level errors pass on; others, including the inconsistency exception,
                    // are logged and the click changes nothing.
                    throw;
                }
                // Fehlerlog schreiben
                DmsRecorder.RecordError( Reasons.Error, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnButtonOkClicked, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", exception );
            }
        }

        /// <summary>
        /// Starts the run through the controller and then switches the buttons: cancel on, execute
        /// and OK off, so the result list cannot change during the run.
        /// </summary>
        private
        void
        OnButtonExecuteClicked(
            Object sender,
            EventArgs e )
        {
            // trigger controller to start multi-index-process
            this.Controller.StartMultiIndexing();

            // adjust button-state
            this.buttonCancelMultiIndexing.Enabled = true;
            // Execute is set directly here, alongside its binding to ResultFieldsPresent.
            this.buttonExecute.Enabled = false;

            // OK stays off until ResetMultiIndexDialog enables it again.
            this.buttonOk.Enabled = false;
        }

        /// <summary>
        /// Disables the button, asks the controller to cancel, waits 200 ms and then resets the
        /// dialog. The reset follows the wait, not a confirmation from the controller.
        /// </summary>
        private
        async void
        OnButtonCancelMultiIndexingClicked(
            Object sender,
            EventArgs e )
        {
            // avoid further click on cancel-button
            this.buttonCancelMultiIndexing.Enabled = false;

            // trigger controller...
            this.Controller.RequestCancellationOfMultiIndexingAction();

            // wait controller to finish job
            await Task.Delay( 200 );

            // ... and reset dialog
            ResetMultiIndexDialog( true );
        }

        /// <summary>
        /// <para>handle selection changed event of grid-view for result-list</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnGridFieldValuesSelectionChanged(
            Object sender,
            SelectionChangedEventArgs e )
        {
            // Null event arguments are only traced.
            if ( e != null )
            {
                // get current grid-row from grid-selection
                GridRow gridRow = GetGridRowFromSelection( e.Selection );

                // forget the previous row and disable its actions until a data row is selected
                this.CurrentSelectedValueField = null;
                EnableResultFieldAction( false );

                // Group-by rows, disabled (hidden) rows and empty selections enable nothing and
                // leave CurrentSelectedValueField empty.
                if ( gridRow != null &&
                    gridRow.Activation != Activation.Disabled )
                {
                    // only data-grid-row should provide click-events
                    if ( gridRow.IsDataRow )
                    {
                        // Without the lock both edit and clear become available; under the lock
                        // only clear does, matching SwitchFieldLock, which leaves clear alone.
                        if ( !( this.Controller.FieldLock ) )
                        {
                            // allow click on edit and clear value-field-action-buttons
                            EnableResultFieldAction( true );
                        }
                        else
                        {
                            // allow only clear-field-action-button
                            this.buttonClearField.Enabled = true;
                        }

                        // check type of row
                        ResultValueFieldViewModel valueFieldViewModel = gridRow.BindedObject as ResultValueFieldViewModel;
                        // Only rows bound to a ResultValueFieldViewModel set the remembered value
                        // field.
                        if ( valueFieldViewModel != null )
                        {
                            // remember selection
                            this.CurrentSelectedValueField = valueFieldViewModel.ValueField;
                        }
                        else
                        {
                            // Data row with an unexpected bound object.
                            DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnGridFieldValuesSelectionChanged, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO view-model-row (<null>)" );
                        }
                    }
                }
                else
                {
                    // No row, or a disabled row, was selected.
                    DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnGridFieldValuesSelectionChanged, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO selected row (<null>)" );
                }
            }
            else
            {
                // The event arrived without arguments.
                DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnGridFieldValuesSelectionChanged, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO event-args (???)" );
            }
        }

        /// <summary>
        /// <para>handle click event of button "open field-edit-view with value chosen in result-grid"</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnButtonEditFieldClicked(
            Object sender,
            EventArgs e )
        {
            // Uses the value field remembered by the grid selection handler.
            if ( this.CurrentSelectedValueField != null )
            {
                // set field-selection and field-edit according to current-selected value-field
                MultiIndexField field = GetField( this.CurrentSelectedValueField.PhysicalName );

                // The field must still be in FieldList; otherwise the click is only traced.
                if ( field != null )
                {
                    // make according selection
                    this.cboFieldList.SelectedValue = field;
                    SelectCurrentFieldValue();
                }
                else
                {
                    // The value field's physical name has no entry in the combo list.
                    DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnButtonEditFieldClicked, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "value-field NOT found in field-list" );
                }
            }
            else
            {
                // Edit was clicked without a remembered row.
                DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnButtonEditFieldClicked, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO according value-field!" );
            }
        }

        /// <summary>
        /// <para>handle click event of button "remove  field-value-group from result-grid"</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnButtonClearFieldClicked(
            Object sender,
            EventArgs e )
        {
            // Clear removes the remembered value field through the controller; the grid updates
            // when the controller reports ResultFieldList.
            if ( this.CurrentSelectedValueField != null )
            {
                // remove result-record
                this.Controller.RemoveCurrentMultiIndexValueField( this.CurrentSelectedValueField );

                // reset selection
                this.CurrentSelectedValueField = null;

                // deactivate buttons
                EnableResultFieldAction( false );
            }
            else
            {
                // Clear was clicked without a remembered row.
                DmsRecorder.Record( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnButtonClearFieldClicked, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", "NO according value-field!" );
            }
        }

        /// <summary>
        /// <para>handle otree-requested-event from current multi-index-field</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnTreeRequestedClicked(
            Object sender,
            EventArgs e )
        {
            // trigger controller for custom-specific value-object if there is any...
            this.Controller.RequestTreeForCurrentField( this.CurrentSelectedField );
        }

        /// <summary>
        /// <para>handle cancel-tree for current multi-index-field</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnClearItemRequestedClicked(
            Object sender,
            EventArgs e )
        {
            // Sets the Empty item rather than null, unlike ResetEditControls, so the presenter
            // shows a cleared value.
            this.hierarchicalItemPresenter.Value = MultiIndexHierarchicalDataItem.Empty;
        }

        /// <summary>
        /// Forwards the browse request with CurrentSelectedField, which is null after the
        /// placeholder field was selected.
        /// </summary>
        private
        void
        OnStartBrowsingRequestedClicked(
            Object sender,
            EventArgs e )
        {
            // trigger controller
            this.Controller.RequestEditingDataByBrowsing( this.CurrentSelectedField );
        }

        /// <summary>
        /// Forwards the browse reset with the current field, which may likewise be null.
        /// </summary>
        private
        void
        OnClearBrowsableRequestedClicked(
            Object sender,
            EventArgs e )
        {
            // trigger controller
            this.Controller.RequestResetSelection( this.CurrentSelectedField );
        }

        /// <summary>
        /// algorithmic validate for field-value using according handler-settings-dictionary
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        void
        OnTextBoxFormatValueValidating(
            Object sender,
            CancelEventArgs e )
        {
            // Fires when focus leaves the value text box; the scope records the validation
            // attempt.
            using ( IRecorderScope recorder = DmsRecorder.RecordScope( Reasons.Verbose, OpCodes.MultiIndexDialog.MultiIndexDialogModule.OnTextBoxFormatValueValidating, null, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this ) )
            {
                // Without a selected field nothing is checked and focus may leave.
                if ( this.CurrentSelectedField != null )
                {
                    // check only if validation wanted
                    if ( this.CurrentSelectedField.ValidateOnLeave )
                    {
                        // get value from edit-control...
                        String editedValue;
                        Object fieldObject;
                        DataRow selectedObject;
                        MultiIndexHierarchicalDataItem hierarchicalDataItem;

                        // get field values from edit-control
                        GetValueFromEditControl( out editedValue, out fieldObject, out selectedObject, out hierarchicalDataItem );

                        // ...and legalize it: cancel navigation away from current-field if NOT, e.g. != true
                        e.Cancel = !( this.Controller.ValidateCurrentMultiIndexFieldValue( this.CurrentSelectedField, editedValue ) );
                    }
                }
                else
                {
                    // Trace entry when validation ran without a selected field.
                    recorder.RecordInformation( "NO selected field!" );
                }
            }
        }

        /// <summary>
        /// for multi-index-dialog being part of filing-index-dialog: when user tries to close filing-index-dialog, then try to close
        /// multi-index-dialog as well (you do NOT want massive documents to be indexed "by the way")
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private
        async void
        OnParentFormClosing(
            Object sender,
            FormClosingEventArgs e )
        {
            // when multi-index-thread is running and fully indexing ==> then ask user if really wanted to cancel close-action
            if ( this.Controller.IsMultiIndexingRunning() )
            {
                // keep the form open; it is closed below only after the user agrees
                e.Cancel = true;

                // window-caption
                String caption;
                // The hosting form's caption is used when there is one; otherwise the caption text
                // comes from resources.
                if ( this.ParentForm != null )
                {
                    // The message box shows the same title as the window being closed.
                    caption = this.ParentForm.Text;
                }
                else
                {
                    // resource for multi-index-dialog-caption-text
                    caption = this.Controller.ResourceDataManager.Get<String>( "Torderel_PeldeRel_AppComponents_Microparts_MultiIndexDialog_Caption", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text" );
                }

                // show message whether to cancel close-action of filing-index-dialog and multi-index-dialog as wellr
                if ( ( this.Controller.MessageManager.Show<MessageResult>( "DMS89009", caption ) ) ==
                    MessageResult.Yes )
                {
                    // The cancel button is enabled only while a run is active, so the click runs
                    // the normal cancel path: controller cancellation followed by a reset after
                    // 200 ms.
                    if ( this.buttonCancelMultiIndexing.Enabled )
                    {
                        // (should effect closing multi-index-dialog as well) ==> rigger click-event 
                        this.buttonCancelMultiIndexing.PerformClick();
                    }
                    // let controller set field-values back and finish his job before input-control are closing
                    await Task.Delay( 1000 );
                    // and close multi-index-dialog
                    CloseMultiIndexDialog( true );
                }
            }
            // else let parent-form close in a friendly way without overhead of saving results!
            else
            {
                // When no run is active the form is only hidden.
                if ( this.ParentForm != null )
                {
                    // Hide leaves the form's controls in place.
                    this.ParentForm.Hide();
                }
            }
        }

        #endregion

        #endregion

        #region ISmartPartInfoProvider Members

        /// <summary>
        /// Created in InitializeComponent and filled with windowSmartPartInfo1; GetSmartPartInfo
        /// reads from it.
        /// </summary>
        private SmartPartInfoProvider infoProvider;

        #endregion

        #region Auto-generated code

        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Window settings that GetSmartPartInfo hands to the host.
        /// </summary>
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel tableLayoutBakground;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox groupBoxData;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonExecute;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel tableLayoutData;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox cboFieldList;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Result grid bound to ResultFieldList and grouped by GroupName.
        /// </summary>
        private Torderel.Framework.Windows.Controls.ExtendedGrid gridFieldValues;
        private System.Windows.Forms.Button buttonEditField;
        private System.Windows.Forms.Button buttonClearField;
        /// <summary>
        /// Wraps an inner ProgressBar that ResetProgressBar reaches through reflection.
        /// </summary>
        private Torderel.Framework.Windows.Controls.ProgressBarView progressBarMultiIndex;
        private Torderel.Framework.Windows.Controls.ExtendedRichTextBox textBoxHint;
        private Torderel.Framework.Windows.Controls.ExtendedRichTextBox textBoxAdditionalInfo;
        /// <summary>
        /// Designer-time binding source typed to the controller; the code binds through other
        /// sources, not this one.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;
        /// <summary>
        /// Hosts the four edit controls, all docked into the same area; EditControlSwitcher keeps
        /// exactly one visible.
        /// </summary>
        private System.Windows.Forms.Panel panelMultiControl;
        /// <summary>
        /// Value text box whose NullValueText prompt GetValueFromEditControl treats as no input.
        /// </summary>
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extTextBoxFormatValue;
        private Torderel.Framework.Windows.Controls.ExtendedGridComboBox extGridCombo;
        private MultiIndexHierarchicalItemPresenter hierarchicalItemPresenter;
        private System.Windows.Forms.Label labelProgressMultiIndexing;
        /// <summary>
        /// Active only while a run is in progress.
        /// </summary>
        private System.Windows.Forms.Button buttonCancelMultiIndexing;
        private MultiIndexBrowseItemPresenter multiIndexBrowseItemPresenter;

        /// <summary>
        /// Releases the components container and then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected
        override
        void
        Dispose(
            Boolean disposing )
        {
            // The container may be null when InitializeComponent did not run through.
            if ( disposing && ( components != null ) )
            {
                // Disposes the components registered in the container, such as bindingSource.
                components.Dispose();
            }

            // The base class disposes the child controls.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: an outer table holds the data group and the execute and cancel buttons.
        /// An inner nine-column table places the field combo, the edit panel and OK in its first
        /// content row, the grid with edit and clear below, then the progress label, the bar and
        /// the run cancel button, the general hint at the bottom, and the per-field hint along the
        /// right side. All event handlers of this class except the presenter events are wired here.
        /// </summary>
        private
        void
        InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.tableLayoutBakground = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.groupBoxData = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.tableLayoutData = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.cboFieldList = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.gridFieldValues = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.buttonEditField = new System.Windows.Forms.Button();
            this.buttonClearField = new System.Windows.Forms.Button();
            this.progressBarMultiIndex = new Torderel.Framework.Windows.Controls.ProgressBarView();
            this.textBoxHint = new Torderel.Framework.Windows.Controls.ExtendedRichTextBox();
            this.textBoxAdditionalInfo = new Torderel.Framework.Windows.Controls.ExtendedRichTextBox();
            this.panelMultiControl = new System.Windows.Forms.Panel();
            this.extTextBoxFormatValue = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.extGridCombo = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
            this.hierarchicalItemPresenter = new MultiIndexHierarchicalItemPresenter();
            this.multiIndexBrowseItemPresenter = new MultiIndexBrowseItemPresenter();
            this.labelProgressMultiIndexing = new System.Windows.Forms.Label();
            this.buttonCancelMultiIndexing = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.bindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.tableLayoutBakground.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.tableLayoutData.SuspendLayout();
            this.panelMultiControl.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.bindingSource ) ).BeginInit();
            this.SuspendLayout();
            // 
            // windowSmartPartInfo1
            // 
            this.windowSmartPartInfo1.AcceptButton = null;
            this.windowSmartPartInfo1.CancelButton = null;
            this.windowSmartPartInfo1.Description = "";
            this.windowSmartPartInfo1.Title = "";
            this.infoProvider.Items.Add( this.windowSmartPartInfo1 );
            // 
            // tableLayoutBakground
            // 
            this.tableLayoutBakground.ColumnCount = 6;
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 10F ) );
            this.tableLayoutBakground.Controls.Add( this.groupBoxData, 1, 1 );
            this.tableLayoutBakground.Controls.Add( this.buttonCancel, 3, 3 );
            this.tableLayoutBakground.Controls.Add( this.buttonExecute, 1, 3 );
            this.tableLayoutBakground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBakground.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutBakground.Name = "tableLayoutBakground";
            this.tableLayoutBakground.RowCount = 5;
            this.tableLayoutBakground.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutBakground.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutBakground.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutBakground.Size = new System.Drawing.Size( 960, 600 );
            this.tableLayoutBakground.TabIndex = 0;
            // 
            // groupBoxData
            // 
            this.groupBoxData.BorderStyle = Torderel.Framework.Windows.Controls.ExtendedGroupBoxBorderStyle.None;
            this.tableLayoutBakground.SetColumnSpan( this.groupBoxData, 5 );
            this.groupBoxData.Controls.Add( this.tableLayoutData );
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxData.Location = new System.Drawing.Point( 8, 5 );
            this.groupBoxData.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 3 );
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size( 949, 553 );
            this.groupBoxData.TabIndex = 2;
            // 
            // tableLayoutData
            // 
            this.tableLayoutData.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tableLayoutData.ColumnCount = 9;
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 110F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 40F ) );
            this.tableLayoutData.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 15F ) );
            this.tableLayoutData.Controls.Add( this.cboFieldList, 1, 1 );
            this.tableLayoutData.Controls.Add( this.buttonOk, 5, 1 );
            this.tableLayoutData.Controls.Add( this.gridFieldValues, 1, 3 );
            this.tableLayoutData.Controls.Add( this.buttonEditField, 5, 3 );
            this.tableLayoutData.Controls.Add( this.buttonClearField, 5, 5 );
            this.tableLayoutData.Controls.Add( this.progressBarMultiIndex, 1, 9 );
            this.tableLayoutData.Controls.Add( this.textBoxHint, 1, 11 );
            this.tableLayoutData.Controls.Add( this.textBoxAdditionalInfo, 7, 1 );
            this.tableLayoutData.Controls.Add( this.panelMultiControl, 3, 1 );
            this.tableLayoutData.Controls.Add( this.labelProgressMultiIndexing, 1, 8 );
            this.tableLayoutData.Controls.Add( this.buttonCancelMultiIndexing, 5, 9 );
            this.tableLayoutData.Location = new System.Drawing.Point( 5, 12 );
            this.tableLayoutData.Name = "tableLayoutData";
            this.tableLayoutData.RowCount = 12;
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 5F ) );
            this.tableLayoutData.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutData.Size = new System.Drawing.Size( 935, 535 );
            this.tableLayoutData.TabIndex = 0;
            // 
            // cboFieldList
            // 
            this.cboFieldList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) );
            this.cboFieldList.Caption = "Feldauswahl:";
            this.cboFieldList.CaptionWidth = 69;
            this.cboFieldList.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.cboFieldList.Location = new System.Drawing.Point( 5, 8 );
            this.cboFieldList.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
            this.cboFieldList.Name = "cboFieldList";
            this.cboFieldList.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.EmptyToNull;
            this.cboFieldList.Size = new System.Drawing.Size( 237, 41 );
            this.cboFieldList.TabIndex = 0;
            this.cboFieldList.SelectedValueChanged += new System.EventHandler( this.OnFieldListSelectedValueChanged );
            // 
            // buttonOk
            // 
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonOk.Location = new System.Drawing.Point( 492, 26 );
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size( 104, 23 );
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Ü&bernehmen";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler( this.OnButtonOkClicked );
            // 
            // gridFieldValues
            // 
            this.gridFieldValues.ActiveCell = null;
            this.gridFieldValues.ActiveRow = null;
            this.gridFieldValues.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.Off;
            this.gridFieldValues.BodyContextMenuKey = null;
            this.gridFieldValues.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.OnEdit;
            this.tableLayoutData.SetColumnSpan( this.gridFieldValues, 3 );
            this.gridFieldValues.CommandBarHost = null;
            this.gridFieldValues.DefaultSettings = null;
            this.gridFieldValues.DefaultSettingsContextKey = null;
            this.gridFieldValues.DeferredCalculationsEnabled = false;
            this.gridFieldValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFieldValues.GotoSearchStrategy = null;
            this.gridFieldValues.GridSettingsChanged = false;
            this.gridFieldValues.GroupByRowContextMenuKey = null;
            this.gridFieldValues.HeaderContextMenuKey = null;
            this.gridFieldValues.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.gridFieldValues.Key = null;
            this.gridFieldValues.Location = new System.Drawing.Point( 5, 57 );
            this.gridFieldValues.Margin = new System.Windows.Forms.Padding( 0 );
            this.gridFieldValues.Name = "gridFieldValues";
            this.gridFieldValues.NoDataPrompt = "Keine Daten vorhanden";
            this.gridFieldValues.OwnerWorkItem = null;
            this.gridFieldValues.PrintTorderelIcon = false;
            this.gridFieldValues.PrintFooter = false;
            this.gridFieldValues.PrintHeader = false;
            this.gridFieldValues.PrintOrientationLandscape = false;
            this.gridFieldValues.ResetColumnCaption = true;
            this.tableLayoutData.SetRowSpan( this.gridFieldValues, 4 );
            this.gridFieldValues.SelectedValue = null;
            this.gridFieldValues.SimpleSearchProvider = null;
            this.gridFieldValues.Size = new System.Drawing.Size( 479, 316 );
            this.gridFieldValues.TabIndex = 3;
            this.gridFieldValues.UniversalLayoutGridSettings = null;
            this.gridFieldValues.UniversalLayoutGridSettingsContext = null;
            this.gridFieldValues.UseCalcManager = false;
            this.gridFieldValues.UseDefaultColors = true;
            this.gridFieldValues.ValueMember = null;
            this.gridFieldValues.SelectionChanged += new System.EventHandler<Torderel.Framework.Windows.Controls.SelectionChangedEventArgs>( this.OnGridFieldValuesSelectionChanged );
            // 
            // buttonEditField
            // 
            this.buttonEditField.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) );
            this.buttonEditField.Location = new System.Drawing.Point( 492, 60 );
            this.buttonEditField.Name = "buttonEditField";
            this.buttonEditField.Size = new System.Drawing.Size( 104, 23 );
            this.buttonEditField.TabIndex = 4;
            this.buttonEditField.Text = "Zeile b&earbeiten";
            this.buttonEditField.UseVisualStyleBackColor = true;
            this.buttonEditField.Click += new System.EventHandler( this.OnButtonEditFieldClicked );
            // 
            // buttonClearField
            // 
            this.buttonClearField.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) );
            this.buttonClearField.Location = new System.Drawing.Point( 492, 94 );
            this.buttonClearField.Name = "buttonClearField";
            this.buttonClearField.Size = new System.Drawing.Size( 104, 23 );
            this.buttonClearField.TabIndex = 5;
            this.buttonClearField.Text = "Zeile &löschen";
            this.buttonClearField.UseVisualStyleBackColor = true;
            this.buttonClearField.Click += new System.EventHandler( this.OnButtonClearFieldClicked );
            // 
            // progressBarMultiIndex
            // 
            this.progressBarMultiIndex.BackColor = System.Drawing.Color.Transparent;
            this.progressBarMultiIndex.Cancelable = false;
            this.progressBarMultiIndex.CancelToolTip = "";
            this.tableLayoutData.SetColumnSpan( this.progressBarMultiIndex, 3 );
            this.progressBarMultiIndex.Continuously = false;
            this.progressBarMultiIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarMultiIndex.Location = new System.Drawing.Point( 5, 401 );
            this.progressBarMultiIndex.Margin = new System.Windows.Forms.Padding( 0 );
            this.progressBarMultiIndex.Maximum = 100;
            this.progressBarMultiIndex.Name = "progressBarMultiIndex";
            this.progressBarMultiIndex.ProgressBarToolTip = "";
            this.progressBarMultiIndex.Size = new System.Drawing.Size( 479, 29 );
            this.progressBarMultiIndex.SmartPartManager = null;
            this.progressBarMultiIndex.Step = 10;
            this.progressBarMultiIndex.TabIndex = 6;
            this.progressBarMultiIndex.TabStop = false;
            // 
            // textBoxHint
            // 
            this.textBoxHint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutData.SetColumnSpan( this.textBoxHint, 3 );
            this.textBoxHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHint.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBoxHint.Location = new System.Drawing.Point( 5, 435 );
            this.textBoxHint.Margin = new System.Windows.Forms.Padding( 0 );
            this.textBoxHint.Name = "textBoxHint";
            this.textBoxHint.ReadOnly = true;
            this.textBoxHint.Size = new System.Drawing.Size( 479, 100 );
            this.textBoxHint.TabIndex = 7;
            this.textBoxHint.TabStop = false;
            this.textBoxHint.Text = "";
            // 
            // textBoxAdditionalInfo
            // 
            this.tableLayoutData.SetColumnSpan( this.textBoxAdditionalInfo, 2 );
            this.textBoxAdditionalInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAdditionalInfo.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.textBoxAdditionalInfo.Location = new System.Drawing.Point( 607, 8 );
            this.textBoxAdditionalInfo.Margin = new System.Windows.Forms.Padding( 3, 3, 0, 3 );
            this.textBoxAdditionalInfo.Name = "textBoxAdditionalInfo";
            this.textBoxAdditionalInfo.ReadOnly = true;
            this.tableLayoutData.SetRowSpan( this.textBoxAdditionalInfo, 11 );
            this.textBoxAdditionalInfo.Size = new System.Drawing.Size( 328, 524 );
            this.textBoxAdditionalInfo.TabIndex = 8;
            this.textBoxAdditionalInfo.TabStop = false;
            this.textBoxAdditionalInfo.Text = "";
            // 
            // panelMultiControl
            // 
            this.panelMultiControl.Controls.Add( this.extTextBoxFormatValue );
            this.panelMultiControl.Controls.Add( this.extGridCombo );
            this.panelMultiControl.Controls.Add( this.hierarchicalItemPresenter );
            this.panelMultiControl.Controls.Add( this.multiIndexBrowseItemPresenter );
            this.panelMultiControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMultiControl.Location = new System.Drawing.Point( 247, 9 );
            this.panelMultiControl.Margin = new System.Windows.Forms.Padding( 0, 4, 0, 0 );
            this.panelMultiControl.Name = "panelMultiControl";
            this.panelMultiControl.Size = new System.Drawing.Size( 237, 43 );
            this.panelMultiControl.TabIndex = 1;
            this.panelMultiControl.TabStop = true;
            // 
            // extTextBoxFormatValue
            // 
            this.extTextBoxFormatValue.Caption = "Feldwert:";
            this.extTextBoxFormatValue.CaptionWidth = 46;
            this.extTextBoxFormatValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extTextBoxFormatValue.Location = new System.Drawing.Point( 0, 0 );
            this.extTextBoxFormatValue.Name = "extTextBoxFormatValue";
            this.extTextBoxFormatValue.NullTextStyle = Torderel.Framework.Windows.Controls.NullTextStyleType.Italics;
            this.extTextBoxFormatValue.NullValueText = "Bitte Feldwert eingeben...";
            this.extTextBoxFormatValue.Size = new System.Drawing.Size( 237, 40 );
            this.extTextBoxFormatValue.TabIndex = 0;
            this.extTextBoxFormatValue.Validating += new System.ComponentModel.CancelEventHandler( this.OnTextBoxFormatValueValidating );
            // 
            // extGridCombo
            // 
            this.extGridCombo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) );
            this.extGridCombo.DisplayMember = null;
            this.extGridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.extGridCombo.Location = new System.Drawing.Point( 3, 18 );
            this.extGridCombo.MinimumSize = new System.Drawing.Size( 50, 21 );
            this.extGridCombo.Name = "extGridCombo";
            this.extGridCombo.OwnerWorkItem = null;
            this.extGridCombo.SelectedItem = null;
            this.extGridCombo.SelectedRow = null;
            this.extGridCombo.SelectedValue = null;
            this.extGridCombo.Size = new System.Drawing.Size( 228, 21 );
            this.extGridCombo.TabIndex = 0;
            this.extGridCombo.ValueMember = null;
            // 
            // hierarchicalItemPresenter
            // 
            this.hierarchicalItemPresenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierarchicalItemPresenter.Location = new System.Drawing.Point( 0, 0 );
            this.hierarchicalItemPresenter.Name = "hierarchicalItemPresenter";
            this.hierarchicalItemPresenter.Size = new System.Drawing.Size( 237, 43 );
            this.hierarchicalItemPresenter.TabIndex = 0;
            // 
            // multiIndexBrowseItemPresenter
            // 
            this.multiIndexBrowseItemPresenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiIndexBrowseItemPresenter.Location = new System.Drawing.Point( 0, 0 );
            this.multiIndexBrowseItemPresenter.Name = "multiIndexBrowseItemPresenter";
            this.multiIndexBrowseItemPresenter.Size = new System.Drawing.Size( 237, 43 );
            this.multiIndexBrowseItemPresenter.TabIndex = 2;
            // 
            // labelProgressMultiIndexing
            // 
            this.labelProgressMultiIndexing.AutoSize = true;
            this.tableLayoutData.SetColumnSpan( this.labelProgressMultiIndexing, 3 );
            this.labelProgressMultiIndexing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProgressMultiIndexing.Location = new System.Drawing.Point( 8, 383 );
            this.labelProgressMultiIndexing.Margin = new System.Windows.Forms.Padding( 3, 5, 3, 5 );
            this.labelProgressMultiIndexing.Name = "labelProgressMultiIndexing";
            this.labelProgressMultiIndexing.Size = new System.Drawing.Size( 473, 13 );
            this.labelProgressMultiIndexing.TabIndex = 9;
            this.labelProgressMultiIndexing.Text = "Aktueller Fortschritt der Massenindexierung:";
            this.labelProgressMultiIndexing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCancelMultiIndexing
            // 
            this.buttonCancelMultiIndexing.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) );
            this.buttonCancelMultiIndexing.Location = new System.Drawing.Point( 492, 404 );
            this.buttonCancelMultiIndexing.Name = "buttonCancelMultiIndexing";
            this.buttonCancelMultiIndexing.Size = new System.Drawing.Size( 104, 23 );
            this.buttonCancelMultiIndexing.TabIndex = 10;
            this.buttonCancelMultiIndexing.Text = "A&ktion abbrechen";
            this.buttonCancelMultiIndexing.UseVisualStyleBackColor = true;
            this.buttonCancelMultiIndexing.Click += new System.EventHandler( this.OnButtonCancelMultiIndexingClicked );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point( 842, 569 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 100, 23 );
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonExecute.Location = new System.Drawing.Point( 631, 569 );
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size( 200, 23 );
            this.buttonExecute.TabIndex = 6;
            this.buttonExecute.Text = "&Massenindexierung ausführen";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler( this.OnButtonExecuteClicked );
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof( MultiIndexDialogController );
            // 
            // MultiIndexDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tableLayoutBakground );
            this.Name = "MultiIndexDialogView";
            this.Size = new System.Drawing.Size( 960, 600 );
            this.tableLayoutBakground.ResumeLayout( false );
            this.groupBoxData.ResumeLayout( false );
            this.tableLayoutData.ResumeLayout( false );
            this.tableLayoutData.PerformLayout();
            this.panelMultiControl.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.bindingSource ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion
    }
}
