/*
 * Connects the group dialog to the workflow. The configuration stored under ConfigurationStateKey
 * flows into a lazily created ActivatePeldeRelGroupViewModel, row button clicks are forwarded
 * to that view model, and OK or Cancel closes the dialog through the work item handler. The view
 * model is built on first access from the two injected services, so ResourceDataManager and
 * NavigationStateWorkItem must be set before ViewModel or Configuration is first read. Changes
 * gathered in the view model reach the workflow only through OK.
 */
using System;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup
{
    /// <summary>
    /// Der Controller für den Dialog App installieren.
    /// </summary>
    public class ActivatePeldeRelGroupController : Controller
    {
        /// <summary>
        /// Der Schlüssel des Zustands für die Konfigurationsdaten.
        /// </summary>
        private const string ConfigurationStateKey = "PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration";

        /// <summary>
        /// Der WorkItemHandler.
        /// </summary>
        private IActivatePeldeRelGroupWorkItemHandler ActivatePeldeRelGroupWorkItemHandler => WorkItem as IActivatePeldeRelGroupWorkItemHandler;

        /// <summary>
        /// Stellt einen Ressourcenmanager bereit.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Der WorkflowState-Container.
        /// </summary>
        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        /// <summary>
        /// Der Viewmodel für den Dialog.
        /// </summary>
        private ActivatePeldeRelGroupViewModel _viewModel;

        /// <summary>
        /// Das <see cref="ActivatePeldeRelGroupViewModel"/> für den Dialog.
        /// </summary>
        public ActivatePeldeRelGroupViewModel ViewModel => _viewModel ?? (_viewModel = new ActivatePeldeRelGroupViewModel(ResourceDataManager, NavigationStateWorkItem));

        /// <summary>
        /// Die Konfigurationsdaten des Dialogs.
        /// </summary>
        [State(ConfigurationStateKey)]
        public ActivatePeldeRelGroupConfiguration Configuration
        {
            // Configuration has no storage of its own. Reads return the view model's value, and
            // writes go through SetConfiguration, which first creates the view model if it does
            // not exist yet.
            get => ViewModel.Configuration;
            set => ViewModel.SetConfiguration(value);
        }

        /// <summary>
        /// Aktualisiert die Konfigurationsdaten des Dialogs.
        /// </summary>
        /// <param name="sender">Die Domäne.</param>
        /// <param name="args">Die Daten.</param>
        [StateChanged(ConfigurationStateKey, ThreadOption.Main)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ControllerOnConfigurationChanged, string.Empty))
            {
                // This handler is registered for the main thread through ThreadOption.Main. A null
                // args, or a new value of another type, passes null to SetConfiguration.
                Configuration = args?.NewValue as ActivatePeldeRelGroupConfiguration;
            }
        }

        /// <summary>
        /// Aktualisiert den Zustand des Arbeitsplatzes.
        /// </summary>
        /// <param name="sender">Der Auslöser.</param>
        /// <param name="e">Die Daten zum Klick auf den Button.</param>
        public void OnMachineEntryIgnoreButtonClicked(object sender, Base.Interface.Presentation.ActionClickedEventArgs e)
        {
            // e must not be null. Its Parameter is read as a string, which becomes null for any
            // non-string value, and its Key is passed on unchanged.
            Guard.ArgumentNotNull(e, nameof(e));

            ViewModel.UpdateState(e.Parameter as string, e.Key);
        }

        /// <summary>
        /// Event-Handler wenn OK geklickt wird.
        /// </summary>
        /// <param name="sender">Das Button-Control</param>
        /// <param name="e">Die ClickEventArgs</param>
        public void OnButtonOkClicked(object sender, EventArgs e)
        {
            // WorkItem must implement IActivatePeldeRelGroupWorkItemHandler; otherwise the as
            // cast yields null and this call throws a NullReferenceException. The collected states
            // are handed over before the dialog is closed.
            ActivatePeldeRelGroupWorkItemHandler.UpdateMachineStates(ViewModel.StatesToChange);
            ActivatePeldeRelGroupWorkItemHandler.CloseDialog();
        }

        /// <summary>
        /// Event-Handler wenn Abbrechen geklickt wird.
        /// </summary>
        /// <param name="sender">Das Button-Control</param>
        /// <param name="e">Die ClickEventArgs</param>
        public void OnButtonCancelClicked(object sender, EventArgs e)
        {
            // Cancel only closes the dialog. The states gathered through UpdateState are not
            // passed to UpdateMachineStates.
            ActivatePeldeRelGroupWorkItemHandler.CloseDialog();
        }
    }
}
