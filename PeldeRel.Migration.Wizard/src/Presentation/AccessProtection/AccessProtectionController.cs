/*
 * Connects the access-protection view to the workflow. Each checkbox, link and button handler
 * turns a user action into a named action for the work item's action handler, and the confirmation
 * checkboxes also pass a ConfirmationState. The view model is created lazily from the two injected
 * services, so those services must be set before it is first read. The requirements report is
 * stored in the view model and kept in step with a shared state key whose changes arrive on the
 * user-interface thread.
 */
using System;
using System.Windows.Forms;

using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.AccessProtection.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.AccessProtection
    {
    public class AccessProtectionController : Controller
		{
		private AccessProtectionViewModel _accessProtectionViewModel;

        /// <summary>
        /// Looked up from the current work item on every use; every handler below sends its action
        /// through it.
        /// </summary>
        private IActionHandler ActionHandler
            {
            get { return WorkItem as IActionHandler; }
            }

		[ServiceDependency]
		public IMigrationWizardResourceManager ResourceDataManager { get; set; }

		[ServiceDependency]
		public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        public AccessProtectionViewModel AccessProtectionViewModel
			{
			// Built on the first read and reused afterwards, so ResourceDataManager and
			// NavigationStateWorkItem must be injected before anything touches this property.
			get { return _accessProtectionViewModel ?? (_accessProtectionViewModel = new AccessProtectionViewModelFactory(ResourceDataManager, NavigationStateWorkItem).CreateViewModel()); }
			}

        /// <summary>
        /// Tied to the shared state key; the setter hands the report to the view model instead of
        /// storing it in the controller.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.AccessProtectionView.RequirementsReport")]
        public RequirementsReport RequirementsReport
			{
			get { return AccessProtectionViewModel.RequirementsReport; }
            set { AccessProtectionViewModel.SetRequirementsReport(value); }
			}
        
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.AccessProtectionView.RequirementsReport", ThreadOption.UserInterface)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
            {
            // Null args, or a new value of another type, yield null, and that null is passed on to
            // the view model.
            RequirementsReport = args?.NewValue as RequirementsReport;
            }
		
		public void OnLinkClicked(object sender, LinkClickedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

			// The link text itself is the action name, so the link's label decides which action
			// runs.
			ActionHandler.ExecuteAction(e.LinkText, null);
			}

		public void OnArpProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

			// The confirmation checkboxes differ only in the key. They all use the same save
			// action, and the key tells the handler which requirement the user confirmed.
			ConfirmationState state = new ConfirmationState {Key = "IsAccessProtectionConfigured", IsChecked = e.IsChecked};
			ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", state);
			}

		public void OnClientProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

            ConfirmationState state = new ConfirmationState {Key = "IsClientProtectionConfigured", IsChecked = e.IsChecked};
			ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", state);
			}

		public void OnDocumentProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

			ConfirmationState confirmationState = new ConfirmationState {Key = "IsDocumentProtectionConfigured", IsChecked = e.IsChecked};
			ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", confirmationState);
			}

        public void OnLawyerFileProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

            ConfirmationState confirmationState = new ConfirmationState { Key = "IsLawyerFileProtectionConfigured", IsChecked = e.IsChecked };
			ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", confirmationState);
			}

		public void OnDoNotShowInformationAgainCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
			Guard.ArgumentNotNull(e, nameof(e));

			// The view model learns about the click before the choice is saved.
			AccessProtectionViewModel.SetCheckboxDoNotShowAgainClicked();

			ConfirmationState confirmationState = new ConfirmationState {Key = "DoNotShowInformationForAccessProtectionAgain", IsChecked = e.IsChecked};
			ActionHandler.ExecuteAction("SaveRequirementsConfirmationState", confirmationState);
			}

        public void OnOpenClientProtectionOverviewClicked(object sender, EventArgs e)
            {
            // The overview actions pass true as their argument, while TransferArp passes null.
            ActionHandler.ExecuteAction("OpenClientAclList", true);
            }

        public void OnOpenArpProtectionOverviewClicked(object sender, EventArgs e)
            {
            ActionHandler.ExecuteAction("OpenArpAclList", true);
            }

        public void OnTransferArpClicked(object sender, EventArgs e)
            {
            ActionHandler.ExecuteAction("TransferArp", null);
            }

		public void OnShowDocumentProtectionOverviewClicked(object sender, EventArgs e)
			{
			ActionHandler.ExecuteAction("OpenDocumentAclList", true);
			}

		public void OnShowLawyerFileProtectionOverviewClicked(object sender, EventArgs e)
			{
			ActionHandler.ExecuteAction("OpenLawyerFileAclList", true);
			}

		public void OnShowFurtherAccessProtectionInformation(object sender, EventArgs e)
			{
			// The click is registered on the view model before the edit mode is updated.
			AccessProtectionViewModel.SetButtonShowFurtherAccessProtectionInformationClicked();
			AccessProtectionViewModel.UpdateEditAccessProtectionMode();
			}
		}
    }
