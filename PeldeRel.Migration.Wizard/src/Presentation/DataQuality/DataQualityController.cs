/*
 * Connects the data quality panel to the wizard workflow. The view model is created lazily through
 * a factory from the two injected services, so those services must be set before the view model or
 * its logic is first used. Report values, whether assigned as state or raised through a change
 * event, all go through the single RequirementsReport setter into the view model logic. Button and
 * link clicks become named actions run on the work item.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.DataQuality.ViewModels;
using PeldeRel.Migration.Wizard.Presentation.DataQuality.ViewModels.Factory;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.DataQuality
{
    /// <summary>
    /// Represents the controller class for the Data Quality report panel.
    /// </summary>
    public class DataQualityController : Controller
    {
        private DataQualityViewModelLogic _viewLogic;
        private DataQualityViewModel _dataQualityViewModel;

        /// <summary>
        /// Cast with as, so if the work item is not an IActionHandler this is null and the click
        /// handlers fail when they call it.
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;

        /// <summary>
        /// Created once around the view model, so the first access also creates the view model
        /// through the factory.
        /// </summary>
        private DataQualityViewModelLogic ViewModelLogic => _viewLogic ?? (_viewLogic = new DataQualityViewModelLogic(DataQualityViewModel));

        /// <summary>
        /// Injected service; the view model factory needs it together with NavigationStateWorkItem.
        /// </summary>
        [ServiceDependency]
        public IMigrationWizardResourceManager ResourceManager
        {
            get;
            set;
        }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem
        {
            get;
            set;
        }

        #region Accessor members

        /// <summary>
        ///  Returns the DataQualityViewModel
        /// </summary>
        public DataQualityViewModel DataQualityViewModel => _dataQualityViewModel ?? (_dataQualityViewModel = new DataQualityViewModelFactory(ResourceManager, NavigationStateWorkItem).CreateViewModel());

        /// <summary>
        /// Sets the requirements report and updates the view model.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.DataQualityView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            // Write-only; every assignment, including null, goes straight to the logic's Update.
            set { ViewModelLogic.Update(value); }
        }
        #endregion

        #region event handler

        /// <summary>
        /// Called when [data quality report changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="StateChangedEventArgs" /> instance containing the event data.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.DataQualityView.RequirementsReport", ThreadOption.UserInterface)]
        public void OnDataQualityReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null argument or a value that is not a RequirementsReport gives null, which is
            // still passed on to the update.
            var requirementsReport = args
                    ?.NewValue as RequirementsReport;

            // Goes through the property so that state injection and change events share the same
            // update path.
            RequirementsReport = requirementsReport;
        }

        /// <summary>
        /// Called when [open dq tool].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnOpenDqToolClicked(object sender, EventArgs e)
        {
            // The action is looked up by name on the work item, with no parameter.
            ActionHandler.ExecuteAction("OpenDataQualityTool", null);
        }

        /// <summary>
        /// Called when [update data quality].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnUpdateDataQualityClicked(object sender, EventArgs e)
        {
            // Like the tool button, this passes only an action name and no parameter to the work
            // item.
            ActionHandler.ExecuteAction("UpdateDataQualityReport", null);
        }

        /// <summary>
        /// Called when [link clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkClickedEventArgs" /> instance containing the event data.</param>
        /// <exception cref="ArgumentNullException"><paramref name="e" /> is <see langword="null" />.</exception>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // A null argument throws before any action runs.
            Guard.ArgumentNotNull(e, nameof(e));

            // The clicked link text is used as the action name, so links in the report must carry
            // text that matches an action key.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        #endregion

    }
}
