/*
 * Connects the hints page to the wizard's shared state and actions. Two state slots, the hints
 * content and the requirements report, are read and written through a lazily created
 * HintsViewModel, and their StateChanged handlers push new values into it on the main thread.
 * Three public handlers take checkbox changes, details-link clicks and instruction-link clicks,
 * and each runs an action on the owning WorkItem.
 */
using System;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.Hints
{
    using System.Windows.Forms;
    using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
    using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Presentation.Hints.ViewModels;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;

    public class HintsController : Controller
    {
        #region fields

        private HintsViewModel _hintsViewModel;

        #endregion

        #region properties

        private IActionHandler ActionHandler
        {
            // This is the WorkItem viewed as an action handler. It is null when the WorkItem does
            // not implement IActionHandler, and the event handlers below then throw
            // NullReferenceException.
            get { return WorkItem as IActionHandler; }
        }

        /// <summary>
        /// Injected dependency. With the two below it is needed to build the view model, so reading
        /// HintsViewModel before injection would build and cache a view model holding null
        /// services.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        [ServiceDependency]
        public UIWorkItem UiWorkItem { get; set; }

        /// <summary>
        /// Provides access to the <see cref="HintsViewModel"/>.
        /// </summary>
        public HintsViewModel HintsViewModel
        {
            // Created on the first read and then cached. The setter replaces it, and assigning
            // null lets the next read build a fresh one.
            get { return _hintsViewModel ?? (_hintsViewModel = new HintsViewModel(UiWorkItem, ResourceDataManager, NavigationStateWorkItem)); }
            set { _hintsViewModel = value; }
        }

        #endregion

        #region state

        /// <summary>
        /// Gets or sets the <see cref="HintsContent"/>.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.HintsContent")]
        public HintsContent HintsContent
        {
            get
            {
                // No copy of the content is kept here; reads and writes go straight to the view
                // model.
                return HintsViewModel.HintsContent;
            }
            set
            {
                HintsViewModel.SetHintsContent(value);
            }
        }

        /// <summary>
        /// Handles changes of the hints content.
        /// </summary>
        /// <param name="sender"> Event source.</param>
        /// <param name="args">Event data.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.HintsContent", ThreadOption = ThreadOption.Main)]
        public void OnHintsContentChanged(object sender, StateChangedEventArgs args)
        {
            // A missing args or a value of another type becomes null, which is passed to
            // SetHintsContent like any other value.
            HintsContent = args?.NewValue as HintsContent;
        }

        /// <summary>
        /// Gets or sets the <see cref="RequirementsReport"/>.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            get
            {
                return HintsViewModel.RequirementsReport;
            }
            set
            {
                // As with HintsContent, the report is stored only in the view model.
                HintsViewModel.SetRequirementsReport(value);
            }
        }

        /// <summary>
        /// Handles changes of the requirements report.
        /// </summary>
        /// <param name="sender"> Event source.</param>
        /// <param name="args">Event data.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.RequirementsReport", ThreadOption = ThreadOption.Main)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
        {
            // ReSharper disable once ArrangeThisQualifier
            this.RequirementsReport = args?.NewValue as RequirementsReport;
        }

        #endregion

        #region event handling

        /// <summary>
        /// Handles changes of the checked status of hints checkBoxes.
        /// </summary>
        /// <param name="sender"> Event source.</param>
        /// <param name="e">Event data.</param>
        public void OnHintCheckedChanged(object sender, ConfirmationEventArgs e)
        {
            // The ConfirmationState built from the hint's key and checked flag becomes the
            // action's parameter, so unticking saves the false state just as ticking saves true.
            Guard.ArgumentNotNull(e, "e");

            ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", e.ConfirmationState);
        }

        /// <summary>
        /// Handles clicks on the "Link Action"s of <see cref="CollapsiblePanel"/>s.
        /// </summary>
        /// <param name="sender"> Event source.</param>
        /// <param name="e">Event data.</param>
        public void OnLinkCollapsiblePanelClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // The link's Key is itself the action name, and the action runs without a parameter.
            ActionHandler.ExecuteAction(e.Key, null);
        }

        /// <summary>
        /// Handles clicks on the <see cref="LinkLabel"/>s of <see cref="HintItemControl"/>s.
        /// </summary>
        /// <param name="sender"> Event source.</param>
        /// <param name="e">Event data.</param>
        public void OnInstructionLabelLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");
            
            // The visible link text is used as the action name, so a link reading "Settings" runs
            // the action "Settings". The text shown in the instruction therefore has to match an
            // action that the handler knows.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        #endregion

       
    }
}
