/*
 * Puts the document's filing data on screen and keeps it in step with the filing record held by
 * the controller. A single BindingSource links the text, date, check box and button-enabled
 * properties to the controller's AssociationMaskPresentation. The Controller setter keeps exactly
 * one ControllerPropertyChanged handler on the current controller. OnLoad must run after
 * Controller is set. It passes the controller's work item to the child controls and sets the
 * bindings once. It then keeps either the subject combo box or the free-text subject box,
 * depending on UseLegacyBetreff, puts every combo box into its loading state and listens for
 * changes on the presentation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ResourceDataModel.Strings;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.Base;
using Torderel.Framework.Windows.Forms.Interface;
using PeldeRel.Dokumentekorb.Public.Interface;
using Torderel.PeldeRel.DocTrayPlugIn;
using Torderel.PeldeRel.DocTrayPlugIn.Bll.PresentationModel;
using Torderel.PeldeRel.DocTrayPlugIn.Dao;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Interface;
using Torderel.Framework.Windows.Controls.Interface;

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    [SmartPart("Torderel.PeldeRel.DocTrayPlugIn.Association.ArchiveData")]
    public partial class AssociationArchiveDataView : AssociationMaskBaseView
    {
        #region members

        /// <summary>
        /// Backing field for Controller. The setter, not this field, must be used to replace it, so
        /// that the PropertyChanged handler moves to the new controller.
        /// </summary>
        private AssociationMaskController _controller;

        private System.ComponentModel.IContainer components;
        private ExtendedGridComboBox cmbTaxClient;
        private System.Windows.Forms.Label lblTaxClient;
        /// <summary>
        /// Main data source for all simple bindings made in SetBindings; its DataSource is the
        /// AssociationMaskPresentation. OnLoad reads a null DataSource as meaning that the bindings
        /// have not been made yet.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutArchiveData;
        private System.Windows.Forms.Panel panelOccasion;
        private ExtendedGridComboBox cmbOccasion;
        private System.Windows.Forms.Label lblOccasion;
        private System.Windows.Forms.Panel panelReferenceNumber;
        private System.Windows.Forms.Panel panelPerson;
        private System.Windows.Forms.Panel panelArea;
        private ExtendedGridComboBox cmbArea;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Panel panelTopic;
        private ExtendedTextBox txtTopic;
        private System.Windows.Forms.Panel panelDocumentState;
        private ExtendedGridComboBox cmbDocumentState;
        private System.Windows.Forms.Label lblDocumentState;
        private System.Windows.Forms.Panel panelResponsible;
        private ExtendedGridComboBox cmbResponsible;
        private System.Windows.Forms.Label lblResponsible;
        private System.Windows.Forms.Panel panelNote;
        private ExtendedTextBox txtNote;
        private System.Windows.Forms.Panel panelCourseOfLecture;
        private System.Windows.Forms.Label lblCourseOfLecture;
        private ExtendedGridComboBox cmbCourseOfLecture;
        private ExtendedGridComboBox cmbTopic;
        private System.Windows.Forms.Label lblTopic;
        private ExtendedTextBox dtDocumentDate;
        private System.Windows.Forms.Panel panelDocumentDate;
        private System.Windows.Forms.Panel panelNoticeEmployees;
        private ExtendedTextBox txtNoticeEmployee;
        private System.Windows.Forms.Button btnBrowseNoticeEmployee;
        private System.Windows.Forms.Panel panelFolder;
        private ExtendedGridComboBox cmbFolder;
        private System.Windows.Forms.Panel panelRegister;
        private ExtendedGridComboBox cmbRegister;
        private System.Windows.Forms.Panel panelReminderDate;
        private ExtendedTextBox dtReminderDate;
        private System.Windows.Forms.Panel panelPriority;
        private System.Windows.Forms.Label lblPriority;
        private ExtendedGridComboBox cmbPriority;
        private System.Windows.Forms.Panel panelPlaceOfFinding;
        private System.Windows.Forms.Label lblPlaceOfFinding;
        private ExtendedGridComboBox cmbPlaceOfFinding;
        private System.Windows.Forms.Panel panelAuthor;
        private System.Windows.Forms.Label lblAuthor;
        private ExtendedGridComboBox cmbAuthor;
        /// <summary>
        /// Each combo list has its own BindingSource, so moving the current item in one list does
        /// not move the current item of another list or of bindingSource.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceComboCourseOfLecture;
        private System.Windows.Forms.BindingSource bindingSourceComboTopic;
        private System.Windows.Forms.BindingSource bindingSourceComboOccasion;
        private System.Windows.Forms.BindingSource bindingSourceComboDocumentState;
        private System.Windows.Forms.BindingSource bindingSourceComboArea;
        private System.Windows.Forms.BindingSource bindingSourceComboFolder;
        private System.Windows.Forms.BindingSource bindingSourceComboRegister;
        private System.Windows.Forms.BindingSource bindingSourceComboTaxClients;
        private System.Windows.Forms.BindingSource bindingSourceComboReferenceNumbers;
        private System.Windows.Forms.BindingSource bindingSourceComboPerson;
        private System.Windows.Forms.BindingSource bindingSourceComboEmployees;
        private System.Windows.Forms.BindingSource bindingSourceComboPlacesOfFinding;
        private System.Windows.Forms.BindingSource bindingSourceComboAuthor;
        private System.Windows.Forms.BindingSource bindingSourceComboPriority;
        private System.Windows.Forms.Panel panelTopicRules;
        /// <summary>
        /// Holds TopicExtension. It is written back only on validation, unlike the subject text
        /// box, which writes back on every change.
        /// </summary>
        private ExtendedTextBox txtTopicExtension;
        private System.Windows.Forms.BindingSource bindingSourceComboTopicDescription;
        private System.Windows.Forms.Panel panelDateOfInboundCommunication;
        private ExtendedTextBox dtDateOfInboundCommunication;
        private System.Windows.Forms.Panel panelDateOfOutboundCommunication;
        private System.Windows.Forms.Panel panelTemplate;
        /// <summary>
        /// Bound to TemplateCheck; toggling it writes the value to the presentation at once.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTemplate;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Label lblRegister;
        private System.Windows.Forms.TableLayoutPanel tableLayoutReferenceNumber;
        private System.Windows.Forms.Label lblReferenceNumber;
        private System.Windows.Forms.Button btnBrowseReferenceNumbers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutExtendedTopic;
        private ExtendedGridComboBox cmbTopicDescription;
        private System.Windows.Forms.Label lblTopicDescription;
        private System.Windows.Forms.Button btnBrowseCourseOfLecture;
        private System.Windows.Forms.Button btnBrowseOccassion;
        private ExtendedGridComboBox cmbReferenceNumber;
        private System.Windows.Forms.Button btnBrowseDocumentsForReferenceNumberInfo;
        private System.Windows.Forms.Button btnBrowseAblageRahmenInfo;
        private System.Windows.Forms.Button btnBrowseTopicRules;
        private System.Windows.Forms.Panel panelDocumentDeleteDate;
        private ExtendedTextBox dtDocumentDeleteDate;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutDateOfInboundCommunication;
        private System.Windows.Forms.Button btnDateOfInboundCommunication;
        private System.Windows.Forms.Label lblDateOfInboundCommunication;
        private System.Windows.Forms.TableLayoutPanel tableLayoutDateOfOutboundCommunication;
        private ExtendedTextBox dtDateOfOutboundCommunication;
        private System.Windows.Forms.Button btnDateOfOutboundCommunication;
        private System.Windows.Forms.Label lblDateOfOutboundCommunication;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPerson;
        private System.Windows.Forms.Label lblPerson;
        private ExtendedGridComboBox cmbPerson;
        private System.Windows.Forms.Button btnBrowseDocumentsForPersonInfo;
        private System.Windows.Forms.Button btnBrowsePerson;
        private System.Windows.Forms.Button btnBrowseDocumentsForCourseOfLectureInfo;
        private System.Windows.Forms.Button btnBrowseDocumentsForOccasionInfo;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the resource data manager service.
        /// </summary>
        /// <value>The resource data manager.</value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Gets or sets the message manager service.
        /// </summary>
        /// <value>The message manager.</value>
        [ServiceDependency]
        public IMessageManager MessageManager { get; set; }

        /// <summary>
        /// Gets or sets the Smart Part controller.
        /// </summary>
        /// <value>The Smart Part controller.</value>
        [CreateNew]
        public AssociationMaskController Controller
        {
            get { return _controller; }
            set
            {
                // The old handler is detached only when a different instance arrives. Assigning
                // the same controller again skips this and reaches the re-subscription below.
                if (_controller != value)
                {
                    if (_controller != null)
                    {
                        _controller.PropertyChanged -= ControllerPropertyChanged;
                    }
                }
                // Null is accepted. In that case the previous controller has already been detached
                // and no new handler is attached.
                _controller = value;
                if (_controller != null)
                {
                    // Removing before adding keeps the subscription to one handler. For example,
                    // setting the same controller twice still runs ControllerPropertyChanged only
                    // once per change.
                    _controller.PropertyChanged -= ControllerPropertyChanged;
                    _controller.PropertyChanged += ControllerPropertyChanged;
                }
            }
        }

        #endregion

        #region contructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociationArchiveDataView"/> class.
        /// </summary>
        public AssociationArchiveDataView()
        {
            // The disposable trace scope closes when the constructor finishes, including when
            // InitializeComponent throws.
            using (Tracer.TraceMethod(Level.Medium, Namespace.TraceCategory, this))
            {
                // Must run here so that the control fields above exist before OnLoad and
                // SetBindings use them.
                InitializeComponent();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Medium, Namespace.TraceCategory, this, e))
            {
                // Runs the base load handling and the Load event subscribers before this view's
                // own setup.
                base.OnLoad(e);

                // Precondition: Controller must be set by load time, because it is used here
                // without a null check. Its work item is handed both to the child controls and to
                // presentationProvider.
                this.Controls.SetOwnerWorkItem(Controller.WorkItem);
                this.presentationProvider.OwnerWorkItem = Controller.WorkItem;

                this.ShowDpiAwareImages();
                // SetBindings adds bindings without clearing old ones, and WinForms throws when
                // the same control property is bound twice. A null DataSource therefore marks the
                // first call. If the presentation is still null at load, no bindings are made
                // here.
                if (this.bindingSource.DataSource == null && this.Controller.AssociationMaskPresentation != null)
                {
                    this.SetBindings();
                }

                // SetBindings has already run at this point and read the same flag. In legacy mode
                // the free-text subject box is removed, and its Text was never bound. Otherwise
                // the subject label and combo box leave the panel. The removed controls stay alive
                // as fields.
                if (Controller.GlobalSettings.UseLegacyBetreff)
                {
                    panelTopic.Controls.Remove(txtTopic);
                }
                else
                {
                    panelTopic.Controls.Remove(lblTopic);
                    panelTopic.Controls.Remove(cmbTopic);
                }
                // All fifteen combo boxes are put into the loading state, including cmbTopic when
                // it has just been removed in non-legacy mode.
                this.SetComboBoxLoading(this.cmbTaxClient);
                this.SetComboBoxLoading(this.cmbReferenceNumber);
                this.SetComboBoxLoading(this.cmbPerson);
                this.SetComboBoxLoading(this.cmbResponsible);
                this.SetComboBoxLoading(this.cmbAuthor);
                this.SetComboBoxLoading(this.cmbCourseOfLecture);
                this.SetComboBoxLoading(this.cmbTopicDescription);
                this.SetComboBoxLoading(this.cmbTopic);
                this.SetComboBoxLoading(this.cmbDocumentState);
                this.SetComboBoxLoading(this.cmbArea);
                this.SetComboBoxLoading(this.cmbFolder);
                this.SetComboBoxLoading(this.cmbRegister);
                this.SetComboBoxLoading(this.cmbOccasion);
                this.SetComboBoxLoading(this.cmbPriority);
                this.SetComboBoxLoading(this.cmbPlaceOfFinding);

                // Removing before adding prevents a second load from stacking handlers. This
                // handler is separate from PropertyChangedUpdateUi, which SetBindings attaches to
                // the same presentation, so one change can reach both.
                if (Controller.AssociationMaskPresentation != null)
                {
                    Controller.AssociationMaskPresentation.PropertyChanged -= this.AssociationMaskPresentation_PropertyChanged;
                    Controller.AssociationMaskPresentation.PropertyChanged += this.AssociationMaskPresentation_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Replace the bindings.
        /// </summary>
        protected override void SetBindings()
        {
            using (Tracer.TraceMethod(Level.Medium, Namespace.TraceCategory, this))
            {
                // Detaches from the presentation currently in the binding source before it is
                // replaced. Otherwise the old presentation would keep calling
                // PropertyChangedUpdateUi on this view.
                IAssociationMaskPresentation presentationModel = this.bindingSource.DataSource as IAssociationMaskPresentation;
                if (presentationModel != null)
                {
                    presentationModel.PropertyChanged -= this.PropertyChangedUpdateUi;
                }

                // Assigning a null presentation is allowed. The cast below then yields null and no
                // handler is attached, but the bindings are still added.
                this.bindingSource.DataSource = this.Controller.AssociationMaskPresentation;
                IAssociationMaskPresentation presentation = this.bindingSource.DataSource as IAssociationMaskPresentation;
                if (presentation != null)
                {
                    // The same remove-then-add step keeps a single PropertyChangedUpdateUi handler
                    // when the new presentation is the one already in use.
                    presentation.PropertyChanged -= this.PropertyChangedUpdateUi;
                    presentation.PropertyChanged += this.PropertyChangedUpdateUi;
                }

                // The true argument turns on formatting and type conversion. OnPropertyChanged
                // writes every keystroke of the note to the presentation.
                this.txtNote.DataBindings.Add("Text", this.bindingSource, "Note", true, DataSourceUpdateMode.OnPropertyChanged);
                // Only the Text binding depends on the legacy flag. The ReadOnly, TabStop and
                // ToolTip bindings of txtTopic below are added in both modes.
                if (!Controller.GlobalSettings.UseLegacyBetreff)
                {
                    this.txtTopic.DataBindings.Add("Text", this.bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
                }
                // Enabled follows TopicExtensionEnabled, so the presentation alone decides when
                // the extension can be edited.
                this.txtTopicExtension.DataBindings.Add("Text", this.bindingSource, "TopicExtension", true, DataSourceUpdateMode.OnValidation);
                this.txtTopicExtension.DataBindings.Add("Enabled", this.bindingSource, "TopicExtensionEnabled", true, DataSourceUpdateMode.OnPropertyChanged);
                // ReadOnly follows TopicDisabled while TabStop follows TopicEnabled, each read
                // from its own presentation property. The box's editability and its place in the
                // tab order are therefore driven separately.
                this.txtTopic.DataBindings.Add("ReadOnly", this.bindingSource, "TopicDisabled", true, DataSourceUpdateMode.OnPropertyChanged);
                this.txtTopic.DataBindings.Add("TabStop", this.bindingSource, "TopicEnabled", true, DataSourceUpdateMode.OnPropertyChanged);
                // The tooltip repeats the current Topic value and updates whenever that property
                // changes.
                this.txtTopic.DataBindings.Add("ToolTip", this.bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
                // The date boxes bind their Text to the date properties. With formatting enabled,
                // the Binding converts between the stored value and its text in both directions.
                this.dtDocumentDate.DataBindings.Add("Text", this.bindingSource, "DocumentDate", true, DataSourceUpdateMode.OnPropertyChanged);
                this.dtReminderDate.DataBindings.Add("Text", this.bindingSource, "ReminderDate", true, DataSourceUpdateMode.OnPropertyChanged);
                this.dtDateOfInboundCommunication.DataBindings.Add("Text", this.bindingSource, "DateOfInboundCommunication", true, DataSourceUpdateMode.OnPropertyChanged);
                this.dtDateOfOutboundCommunication.DataBindings.Add("Text", this.bindingSource, "DateOfOutboundCommunication", true, DataSourceUpdateMode.OnPropertyChanged);
                this.dtDocumentDeleteDate.DataBindings.Add("Text", this.bindingSource, "DocumentDeleteDate", true, DataSourceUpdateMode.OnPropertyChanged);
                this.chkTemplate.DataBindings.Add("Checked", this.bindingSource, "TemplateCheck", true, DataSourceUpdateMode.OnPropertyChanged);
                // Writes the employee text back only on validation. The browse button next to it
                // is the other way to fill this field.
                this.txtNoticeEmployee.DataBindings.Add("Text", this.bindingSource, "SelectedNoticeUsersAsString", true, DataSourceUpdateMode.OnValidation);

                // Each info button is enabled only while its HasSelected flag is true. For
                // example, with no person chosen, btnBrowseDocumentsForPersonInfo stays disabled.
                this.btnBrowseDocumentsForPersonInfo.DataBindings.Add("Enabled", this.bindingSource, "HasSelectedPerson", true, DataSourceUpdateMode.OnPropertyChanged);
                this.btnBrowseDocumentsForCourseOfLectureInfo.DataBindings.Add("Enabled", this.bindingSource, "HasSelectedCourseOfLecture", true, DataSourceUpdateMode.OnPropertyChanged);
                this.btnBrowseDocumentsForOccasionInfo.DataBindings.Add("Enabled", this.bindingSource, "HasSelectedOccasion", true, DataSourceUpdateMode.OnPropertyChanged);
                this.btnBrowseDocumentsForReferenceNumberInfo.DataBindings.Add("Enabled", this.bindingSource, "HasSelectedReferenceNumber", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        /// <summary>
        /// The attribute links DeleteOCRMarker to the given topic key, so handlers registered for
        /// that key receive the event without holding a reference to this view.
        /// </summary>
        [EventPublication("PeldeRel.Dokumentekorb.DocTrayGlobals.EventKeys.ViewerResetHighlightingRequested")]
        public event EventHandler DeleteOCRMarker;
        #endregion
    }
}
