/*
 * Forwards user actions on the access-protection step to the work item's action handler and keeps
 * a lazily created view model in step with the requirements report. Each checkbox handler puts its
 * checked state under a fixed key into a ConfirmationState and sends it through one shared save
 * action. The overview buttons send an open-list action with true as data. The report arrives
 * through a state key; the StateChanged handler, run on the UI thread, assigns it to the property,
 * which hands it to the view model. The injected services must be set before the view model is
 * first read, because the factory captures them at that moment.
 */
using PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection.ViewModels;

namespace PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection
{
    using System;
    using System.Windows.Forms;

    using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;


    public class AccessProtectionController : Controller
    {
        /// <summary>
        /// Cache for the lazily built view model; it stays null until AccessProtectionViewModel is
        /// first read.
        /// </summary>
        private AccessProtectionViewModel _accessProtectionViewModel;


        /// <summary>
        /// Uses an as-cast, so it is null when the WorkItem does not implement IActionHandler. In
        /// that case every handler that calls ExecuteAction throws NullReferenceException.
        /// </summary>
        private IActionHandler ActionHandler => this.WorkItem as IActionHandler;


        [ServiceDependency]
        public IMigrationWizardResourceManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        [ServiceDependency]
        public ICommunicationWorkItem CommunicationWorkItem { get; set; }


        /// <summary>
        /// The first read builds the view model from the service properties as they are at that
        /// moment. Later reassignments of those properties do not reach the cached instance.
        /// </summary>
        public AccessProtectionViewModel AccessProtectionViewModel
        {
            get
            {
                if (this._accessProtectionViewModel == null)
                {
                    var factory = new AccessProtectionViewModelFactory(
                        this.ResourceDataManager,
                        this.NavigationStateWorkItem,
                        this.CommunicationWorkItem);

                    this._accessProtectionViewModel = factory.CreateViewModel();
                }

                return this._accessProtectionViewModel;
            }
        }

        /// <summary>
        /// Bound to the state key. Even the getter goes through AccessProtectionViewModel, so
        /// reading the report can create the view model.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AccessProtectionView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            get => this.AccessProtectionViewModel.RequirementsReport;

            set => this.AccessProtectionViewModel.SetRequirementsReport(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AccessProtectionView.RequirementsReport", ThreadOption.UserInterface)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null args or a value that is not a RequirementsReport becomes null and is passed
            // on to SetRequirementsReport.
            this.RequirementsReport = args?.NewValue as RequirementsReport;
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The link text itself is the action name, and no data is passed with it.
            this.ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnArpProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The key is the only thing that tells the six checkboxes apart in the shared save
            // action. IsChecked carries both checking and unchecking.
            var confirmationState = new ConfirmationState { Key = "IsAccessProtectionConfigured", IsChecked = e.IsChecked };

            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnClientProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            var confirmationState = new ConfirmationState { Key = "IsClientProtectionConfigured", IsChecked = e.IsChecked };

            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnExportTransferFolderProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            var confirmationState = new ConfirmationState { Key = "IsExportTransferFolderProtectionConfigured", IsChecked = e.IsChecked };

            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnDocumentProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            var confirmationState = new ConfirmationState { Key = "IsDocumentProtectionConfigured", IsChecked = e.IsChecked };

            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnLawyerFileProtectionCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            var confirmationState = new ConfirmationState { Key = "IsLawyerFileProtectionConfigured", IsChecked = e.IsChecked };

            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnDoNotShowInformationAgainCheckBoxControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The view model is told about the click before the confirmation is sent, whether the
            // box was checked or unchecked.
            this.AccessProtectionViewModel.SetCheckboxDoNotShowAgainClicked();

            var confirmationState = new ConfirmationState { Key = "DoNotShowInformationForAccessProtectionAgain", IsChecked = e.IsChecked };
            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.SaveRequirementsConfirmationState), confirmationState);
        }

        public void OnOpenClientProtectionOverviewClicked(object sender, EventArgs e)
        {
            // Each overview button sends its own open-list action with true as the action data.
            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.OpenClientAclList), true);
        }

        public void OnOpenArpProtectionOverviewClicked(object sender, EventArgs e)
        {
            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.OpenArpAclList), true);
        }

        public void OnShowDocumentProtectionOverviewClicked(object sender, EventArgs e)
        {
            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.OpenDocumentAclList), true);
        }

        public void OnShowLawyerFileProtectionOverviewClicked(object sender, EventArgs e)
        {
            this.ActionHandler.ExecuteAction(nameof(Conductors.AccessProtectionConductor.AccessProtectionViewState.OpenLawyerFileAclList), true);
        }

        public void OnShowFurtherAccessProtectionInformation(object sender, EventArgs e)
        {
            // The click flag is set before UpdateEditAccessProtectionMode runs. This handler sends
            // nothing to the action handler; it only changes the view model.
            this.AccessProtectionViewModel.SetButtonShowFurtherAccessProtectionInformationClicked();
            this.AccessProtectionViewModel.UpdateEditAccessProtectionMode();
        }
    }
}
