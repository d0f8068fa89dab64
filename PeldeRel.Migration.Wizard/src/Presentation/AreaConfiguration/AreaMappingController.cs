/*
 * Connects the area-mapping screen to the wizard workflow. A requirements report published under a
 * state key is pushed into a lazily created view model. Screen events become either mapping-choice
 * updates or named actions on the controller's work item. Both of these paths cast the work item
 * to an interface, so the work item must implement IActionHandler and IAreaMappingWorkItemHandler
 * for the handlers to work.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.AreaConfiguration
{
    public class AreaMappingController : Controller
    {
        private AreaMappingViewModel _areaMappingViewModel;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        /// <summary>
        /// The view model is built on first access from the injected services, so both services
        /// must already be set by then. Later reassignment of either property does not reach the
        /// existing view model.
        /// </summary>
        public AreaMappingViewModel AreaMappingViewModel => _areaMappingViewModel ?? (_areaMappingViewModel = new AreaMappingViewModel(ResourceDataManager, NavigationStateWorkItem));

        /// <summary>
        /// The 'as' cast yields null when the work item does not implement the interface, and every
        /// handler that uses it would then throw.
        /// </summary>
        public IActionHandler ActionHandler => WorkItem as IActionHandler;

        public IAreaMappingWorkItemHandler AreaMappingWorkItemHandler => WorkItem as IAreaMappingWorkItemHandler;

        /// <summary>
        /// The state attribute and the change handler below share the same key. The getter reads
        /// back from the view model, so the view model holds the only copy of the report.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaMappingView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            get
            {
                return AreaMappingViewModel.RequirementsReport;
            }

            set
            {
                AreaMappingViewModel.SetRequirementsReport(value);
            }
        }

        /// <summary>
        /// Runs on a background thread. Missing args, or a value that is not a RequirementsReport,
        /// push null into the view model.
        /// </summary>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaMappingView.RequirementsReport", ThreadOption.BackgroundThread)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
        {
            RequirementsReport = args?.NewValue as RequirementsReport;
        }

        public void OnConfigureAreasClicked(object sender, EventArgs e)
        {
            ActionHandler.ExecuteAction("OpenAreaNamesConfiguration", null);
        }

        public void OnSelectedValueChanged(object sender, AreaMappingSelectionChangedEventArgs e)
        {
            // Null event args pass a null choice straight through to the work item.
            AreaMappingWorkItemHandler.UpdateAreaMappingChoice(e?.Choice);
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The clicked link's text is used as the action name, so link texts must match action
            // names exactly.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnConfirmationCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The checkbox state is saved under the fixed key "AreaMappingIsCorrect" on every
            // change, whether it is checked or unchecked.
            ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", new ConfirmationState { Key = "AreaMappingIsCorrect", IsChecked = e.IsChecked });
        }
    }
}
