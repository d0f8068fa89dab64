/*
 * Mirrors wizard state into the summary page's label texts, their visibility flags and two icons,
 * and pushes every change to bound Windows Forms controls. Handlers carrying the StateChanged
 * attribute receive new state values on the UI thread and assign them to the text properties. Each
 * text setter derives its matching visibility flag from whether the text is empty, then raises
 * PropertyChanged for the text. AddLabelBinding and AddVisibilityBinding bind Label.Text and
 * Control.Visible to these properties by name, so the names passed in must match the property
 * names exactly. The resource manager and the scaled icon images are fetched lazily and kept in
 * fields.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.PeldeRel.AppComponents.Interfaces.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Interfaces.MasterDataTransfer.Basedata;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Common.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Categories;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.Windows.Forms;

    /// <summary>
    /// Implements INotifyPropertyChanged so Windows Forms bindings created with
    /// DataSourceUpdateMode.OnPropertyChanged refresh their controls whenever a setter below raises
    /// PropertyChanged.
    /// </summary>
    public sealed class WizardSummaryController : Controller, INotifyPropertyChanged
    {
        public Torderel.Framework.ResourceDataModel.IResourceDataManager ResourceDataManager
        {
            // Resolved from the work item's services on first access and cached in the field; if
            // the lookup yields null, the ?? makes the next access try again.
            get { return this.resourceDataManager ?? ( ( this.resourceDataManager = ( ( WorkItem ) this.WorkItem ).Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>( true ) ) ); }
        }

        public String LabelClients
        {
            get
            {
                return this.labelClients;
            }

            set
            {
                // Assigning an equal text raises nothing, so repeated state notifications with the
                // same value cause no binding refresh. The visibility flag is updated before the
                // text notification, so a bound control is shown or hidden before its text
                // changes.
                if ( this.labelClients != value )
                {
                    this.labelClients = value;
                    // Both null and "" hide the label. Example: "" to null changes the text field
                    // and raises LabelClients, but the flag stays false and raises nothing.
                    this.LabelClientsVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelClients" );
                }
            }
        }

        public Boolean LabelClientsVisible
        {
            get
            {
                return this.labelClientsVisible;
            }

            set
            {
                // Visibility setters follow the same rule: an event only when the flag actually
                // flips, usually driven by the matching text setter.
                if ( this.labelClientsVisible != value )
                {
                    this.labelClientsVisible = value;
                    this.OnPropertyChanged( "LabelClientsVisible" );
                }
            }
        }

        public String LabelPfb
        {
            get
            {
                return this.labelPfb;
            }

            set
            {
                if ( this.labelPfb != value )
                {
                    this.labelPfb = value;
                    // Same text-to-visibility rule as LabelClients: any non-empty text makes the
                    // label visible.
                    this.LabelPfbVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelPfb" );
                }
            }
        }

        public Boolean LabelPfbVisible
        {
            get
            {
                return this.labelPfbVisible;
            }

            set
            {
                if ( this.labelPfbVisible != value )
                {
                    this.labelPfbVisible = value;
                    this.OnPropertyChanged( "LabelPfbVisible" );
                }
            }
        }

        public String LabelOrders
        {
            get
            {
                return this.labelOrders;
            }

            set
            {
                if ( this.labelOrders != value )
                {
                    this.labelOrders = value;
                    // Orders follow the same pattern; an empty summary keeps the orders label
                    // hidden.
                    this.LabelOrdersVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelOrders" );
                }
            }
        }

        public Boolean LabelOrdersVisible
        {
            get
            {
                return this.labelOrdersVisible;
            }

            set
            {
                if ( this.labelOrdersVisible != value )
                {
                    this.labelOrdersVisible = value;
                    this.OnPropertyChanged( "LabelOrdersVisible" );
                }
            }
        }

        public String LabelCaseFiles
        {
            get
            {
                return this.labelCaseFiles;
            }

            set
            {
                if ( this.labelCaseFiles != value )
                {
                    this.labelCaseFiles = value;
                    // Case files follow the same pattern; an empty summary keeps the case files
                    // label hidden.
                    this.LabelCaseFilesVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelCaseFiles" );
                }
            }
        }

        public Boolean LabelCaseFilesVisible
        {
            get
            {
                return this.labelCaseFilesVisible;
            }

            set
            {
                if ( this.labelCaseFilesVisible != value )
                {
                    this.labelCaseFilesVisible = value;
                    this.OnPropertyChanged( "LabelCaseFilesVisible" );
                }
            }
        }

        public String LabelNotNukoAdmin
        {
            get
            {
                return this.labelNotNukoAdmin;
            }

            set
            {
                if ( this.labelNotNukoAdmin != value )
                {
                    this.labelNotNukoAdmin = value;
                    // A warning text drives its own visibility, so the warning only appears while
                    // state supplies a non-empty message.
                    this.LabelNotNukoAdminVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelNotNukoAdmin" );
                }
            }
        }

        public Boolean LabelNotNukoAdminVisible
        {
            get
            {
                return this.labelNotNukoAdminVisible;
            }

            set
            {
                if ( this.labelNotNukoAdminVisible != value )
                {
                    this.labelNotNukoAdminVisible = value;
                    this.OnPropertyChanged( "LabelNotNukoAdminVisible" );
                }
            }
        }

        public String LabelLongLastingTransfer
        {
            get
            {
                return this.labelLongLastingTransfer;
            }

            set
            {
                if ( this.labelLongLastingTransfer != value )
                {
                    this.labelLongLastingTransfer = value;
                    // Same rule for the long-lasting transfer message: clearing the text hides it
                    // again.
                    this.LabelLongLastingTransferVisible = !String.IsNullOrEmpty( value );
                    this.OnPropertyChanged( "LabelLongLastingTransfer" );
                }
            }
        }

        public Boolean LabelLongLastingTransferVisible
        {
            get
            {
                return this.labelLongLastingTransferVisible;
            }

            set
            {
                if ( this.labelLongLastingTransferVisible != value )
                {
                    this.labelLongLastingTransferVisible = value;
                    this.OnPropertyChanged( "LabelLongLastingTransferVisible" );
                }
            }
        }

        public Image InformationImage
        {
            get
            {
                // The icon lookup runs on every read of the property; only the conversion to a
                // DPI-scaled image happens once, and that image is returned on later reads.
                var icon = this.ResourceDataManager.Get<Icon>( ResourceKeys.IconInformation, "Torderel.PeldeRel.AppComponents.Resources" );
                return this.informationImage ?? ( this.informationImage = DpiDrawUtil.GetScaledImageFromIcon( icon ) );
            }
        }

        public Image WarningImage
        {
            get
            {
                // Same caching as InformationImage: the warning icon is looked up on each read,
                // and the scaled image is created once.
                var icon = this.ResourceDataManager.Get<Icon>( ResourceKeys.IconWarning, "Torderel.PeldeRel.AppComponents.Resources" );
                return this.warningImage ?? ( this.warningImage = DpiDrawUtil.GetScaledImageFromIcon( icon ) );
            }
        }

        /// <summary>Anderung von Propertywert wird dem View bekanntgegeben</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void AddLabelBinding( Label label, String property )
        {
            // The recorder scope is disposed when the using block ends, closing the trace entry
            // even when the binding fails and an exception leaves the method.
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.AddLabelBinding, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                try
                {
                    recorderScope.RecordInformation( "Propertyname: ", property );
                    // Binds Label.Text to the named controller property with formatting enabled,
                    // so a null text is shown as an empty label. Adding a second Text binding to
                    // the same label makes DataBindings.Add throw, which lands in the catch below.
                    label.DataBindings.Add( "Text", this, property, true, DataSourceUpdateMode.OnPropertyChanged );
                }
                catch ( Exception ex )
                {
                    // Every failure is recorded before the exception leaves the method, whichever
                    // branch below applies.
                    DmsRecorder.RecordError( Reasons.Inconsistency, WizardSummaryControllerModule.AddLabelBinding, Namespace.TraceCategory, ex );

                    // Exceptions flagged by IsSystemException are rethrown with throw; so their
                    // original type and stack trace reach the caller.
                    if ( ex.IsSystemException() )
                    {
                        throw;
                    }

                    // An exception that is already the presentation exception type is rethrown
                    // unchanged, so it is not wrapped a second time.
                    if ( ex.IsOfType<DmsAppComponentsPresentationException>() )
                    {
                        throw;
                    }

                    // Any other failure is wrapped, keeping the original exception as the inner
                    // exception.
                    throw new DmsAppComponentsPresentationException( "Adding databinding to label failed!", ex );
                }
            }
        }

        public void AddVisibilityBinding( Control control, String property )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.AddVisibilityBinding, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                try
                {
                    recorderScope.RecordInformation( "Propertyname: ", property );
                    // Binds Control.Visible, a Boolean, so the property name should be one of the
                    // *Visible flags; a text property here would have to be converted to Boolean
                    // by the binding.
                    control.DataBindings.Add( "Visible", this, property, true, DataSourceUpdateMode.OnPropertyChanged );
                }
                catch ( Exception ex )
                {
                    // Failures follow the same record, rethrow and wrap rules as in
                    // AddLabelBinding.
                    DmsRecorder.RecordError( Reasons.Inconsistency, WizardSummaryControllerModule.AddVisibilityBinding, Namespace.TraceCategory, ex );

                    if ( ex.IsSystemException() )
                    {
                        throw;
                    }

                    if ( ex.IsOfType<DmsAppComponentsPresentationException>() )
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException( "Adding visibility databinding to control failed!", ex );
                }
            }
        }

        /// <summary>
        /// The state key string ties this handler to the wizard's clients summary, and
        /// ThreadOption.UserInterface makes it run on the UI thread. The PropertyChanged events it
        /// triggers and the control updates they cause therefore happen on the thread that owns the
        /// controls.
        /// </summary>
        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryClients", ThreadOption.UserInterface )]
        public void OnSummaryClientsChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnSummaryClientsChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // A null event argument is ignored and leaves the current text in place. A new
                    // value that is not a string becomes null through the as cast, which hides the
                    // label.
                    this.LabelClients = e.NewValue as String;
                }
            }
        }

        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryPfb", ThreadOption.UserInterface )]
        public void OnSummaryPfbChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnSummaryPfbChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // Same handling for the SummaryPfb state key: a non-string or empty value
                    // hides the Pfb label.
                    this.LabelPfb = e.NewValue as String;
                }
            }
        }

        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryOrders", ThreadOption.UserInterface )]
        public void OnSummaryOrdersChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnSummaryOrdersChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // Same handling for the orders summary state key.
                    this.LabelOrders = e.NewValue as String;
                }
            }
        }

        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryCaseFiles", ThreadOption.UserInterface )]
        public void OnSummaryCaseFilesChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnSummaryCaseFilesChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // Same handling for the case files summary state key.
                    this.LabelCaseFiles = e.NewValue as String;
                }
            }
        }

        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryNotNukoAdmin", ThreadOption.UserInterface )]
        public void OnMessageNotNukoAdminChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnMessageNotNukoAdminChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // Feeds the NotNukoAdmin warning text from state; clearing the state value
                    // hides the warning label.
                    this.LabelNotNukoAdmin = e.NewValue as String;
                }
            }
        }

        [StateChangedAttribute( "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SummaryLongLastingTransfer", ThreadOption.UserInterface )]
        public void OnMessageLongLastingTransferChanged( Object sender, StateChangedEventArgs e )
        {
            using ( var recorderScope = DmsRecorder.RecordScope( Reasons.Algorithm, WizardSummaryControllerModule.OnMessageLongLastingTransferChanged, additionalInfo: Namespace.TraceCategory, sender: this ) )
            {
                if ( e != null )
                {
                    // Feeds the long-lasting transfer notice from state; the label appears only
                    // while the value is a non-empty string.
                    this.LabelLongLastingTransfer = e.NewValue as String;
                }
            }
        }

        /// <summary>Ermöglicht Ereignis der Propertywert-Änderung an den View zu melden</summary>
        /// <param name="propertyName">Name des geänderten Propertywerts</param>
        private void OnPropertyChanged( String propertyName )
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ( handler != null )
                handler( this, new PropertyChangedEventArgs( propertyName ) );
        }

        #region Member

        /// <summary>
        /// Cache for the ResourceDataManager property; stays null until that property is first
        /// read.
        /// </summary>
        private Torderel.Framework.ResourceDataModel.IResourceDataManager resourceDataManager;

        /// <summary>
        /// Texts start empty and the flags start false, so the labels begin hidden, and a first
        /// assignment of an empty text raises nothing.
        /// </summary>
        private String labelNotNukoAdmin = String.Empty;

        private String labelLongLastingTransfer = String.Empty;

        private String labelClients = String.Empty;

        private Boolean labelNotNukoAdminVisible;

        private Boolean labelLongLastingTransferVisible;

        private Boolean labelClientsVisible;

        private String labelPfb = String.Empty;

        private Boolean labelPfbVisible;

        private String labelOrders = String.Empty;

        private Boolean labelOrdersVisible;

        private String labelCaseFiles = String.Empty;

        private Boolean labelCaseFilesVisible;

        /// <summary>
        /// Scaled icon images, created on first read of InformationImage or WarningImage and
        /// returned on every later read.
        /// </summary>
        private Image informationImage;

        private Image warningImage;

        #endregion
    }
}
