/*
 * Shows the expert diagnostics held in the ExpertInfos state: OnLoad sets localized captions from
 * ResourceDataManager, then UpdateTexts writes the four yes/no flags and the old database path
 * into the value controls. Each later change of that state key replaces the stored ExpertInfos and
 * rewrites the values. The retry button sends the path text box's current content, possibly edited
 * by the user, to the work item's Retry method.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation
{
    using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
    using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The smart part, which is used for holding expert info.
    /// </summary>
    [SmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ExpertInfos")]
    public partial class ExpertView : UserControl, ISmartPartInfoProvider
    {
        #region Texts

        /// <summary>
        /// Looked up on every read, so each UpdateTexts call gets the text as the resource manager
        /// returns it at that moment.
        /// </summary>
        private string YesText => ResourceDataManager.Get<string>("ExpertInfosYesText");
        private string NoText => ResourceDataManager.Get<string>("ExpertInfosNoText");

        #endregion

        #region Services

        /// <summary>
        /// Gets or sets the UI workitem.
        /// </summary>
        [ServiceDependency]
        public UIWorkItem WorkItem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the service, which provides localized texts.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager
        {
            // Dereferenced in OnLoad and on every flag update without a null check, so it must be
            // injected before the control loads.
            get;
            set;
        }


        #endregion

        #region States

        /// <summary>
        /// Gets or sets the expert infos, which should be displayed.
        /// </summary>
        [State("PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ExpertInfos")]
        public ExpertInfos ExpertInfos
        {
            // UpdateTexts reads this without a null check, so it must hold a value before OnLoad
            // runs and after every state change.
            get;
            set;
        }

        #endregion

        #region StateHandling


        /// <summary>
        /// Handles the changed event for the expert infos.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">Event arguments containing previous and new value.</param>
        [StateChanged("PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ExpertInfos", ThreadOption.UserInterface)]
        public void OnExpertInfosChanged(object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The 'as' cast yields null for any value that is not an ExpertInfos, and the
            // following UpdateTexts would then throw a NullReferenceException.
            ExpertInfos = e.NewValue as ExpertInfos;

            // This rewrites control text, which is why the attribute requests delivery on the user
            // interface thread.
            UpdateTexts();
        }

        #endregion

        #region Initialization and Control Cycle

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpertView"/> class.
        /// </summary>
        public ExpertView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handler for the load event of the control.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Hands the headline the same work item this view was given.
            _headline.OwnerWorkItem = WorkItem;
            _headline.Text = ResourceDataManager.Get<string>("ExpertInfosHeadlineText");
            _labelIsDmsClassicDbAvailable.Text = ResourceDataManager.Get<string>("ExpertInfosDmsClassicAvailableText");
            _labelIsMigrationDbAvailable.Text = ResourceDataManager.Get<string>("ExpertInfosIsMigrationDbAvailableText");
            _labelAreSchedulerSettingsAvailable.Text = ResourceDataManager.Get<string>("ExpertInfosAreSchedulerSettingsAvailableText");
            _labelAreDocumentActionsInDmsDbAvailable.Text = ResourceDataManager.Get<string>("ExpertInfosAreDocumentActionsInDmsDbAvailableText");
            _labelDmsClassicDbPath.Text = ResourceDataManager.Get<string>("ExpertInfosDmsClassicPathText");
            _buttonRetry.Text = ResourceDataManager.Get<string>("ExpertInfosButtonRetryText");

            // Replaces the designer's "-" placeholders with the real values; it runs after the
            // captions so the view is fully filled when first shown.
            this.UpdateTexts();

            _buttonRetry.Click += OnButtonRetryClick;
        }

        private void UpdateTexts()
        {
            _labelIsDmsClassicDbAvailableValue.Text = ExpertInfos.IsDmsClassicDbAvailable ? YesText : NoText;
            // Every refresh overwrites the text box, so a path the user typed but did not retry is
            // lost when the state changes.
            _textBoxDmsClassicDbPathValue.Text = ExpertInfos.DmsClassicDbPath;
            _labelIsMigrationDbAvailableValue.Text = ExpertInfos.IsMigrationDbAvailable ? YesText : NoText;
            _labelAreSchedulerSettingsAvailableValue.Text = ExpertInfos.AreSchedulerSettingsAvailable ? YesText : NoText;
            _labelAreDocumentActionsInDmsDbAvailableValue.Text = ExpertInfos.AreDocumentActionsAvailableInDmsDb ? YesText : NoText;
        }

        private void OnButtonRetryClick(object sender, EventArgs e)
        {
            // If the work item does not implement IMainWorkItemHandler, the click does nothing.
            if (WorkItem is IMainWorkItemHandler workItemHandler)
            {
                // The text is passed exactly as typed, untrimmed and unvalidated; an empty box
                // sends an empty string.
                workItemHandler.Retry(_textBoxDmsClassicDbPathValue.Text);
            }
        }

        #endregion

        #region ISmartPartInfoProvider Implementation

        /// <summary>
        /// Gets the SmartPartInfo of this SmartPart.
        /// </summary>
        /// <param name="smartPartInfoType">The type of smartpart info the caller wants.</param>
        /// <returns>The ISmartPartInfo instance.</returns>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // The requested type is ignored: the caller always gets the designer-configured modal,
            // centered window settings with a 660 by 280 minimum size.
            return _windowSmartPartInfo;
        }

        /// <summary>
        /// Event that is raised when the UI wants to refresh SmartPartInfo.
        /// </summary>
        public event EventHandler RefreshSmartPartInfo;

        #endregion
    }
}
