/*
 * Backs the workstation-activation dialog by creating one view model on first use and routing
 * button events from the view to the work item. The Configuration state travels through the view
 * model in both directions: reads come from it, and writes go through SetConfiguration. Writes
 * happen on state injection and again, on the UI thread, whenever the state key changes. A toggle
 * click asks the view model to update that entry. OK first passes StatesToChange to the work item
 * handler and then closes the dialog; Cancel only closes it. The first read of ViewModel captures
 * ResourceDataManager and NavigationStateWorkItem, so both must already be injected by then.
 */
using System;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup.ViewModels;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup
{
    /// <summary>
    /// Controller des SmartParts ActivatePeldeRelGroupView.
    /// </summary>
    public class ActivatePeldeRelGroupController : Controller
    {
        #region private members

        /// <summary>
        /// Referenz auf die konkrete Workitem-Typ-Instanz.
        /// </summary>
        private IActivatePeldeRelGroupWorkItemHandler ActivatePeldeRelGroupWorkItemHandler => WorkItem as IActivatePeldeRelGroupWorkItemHandler;

        #endregion

        #region external services

        /// <summary>
        /// Der Service zum Laden von Ressourcen.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Das NavigationStateWorkItem.
        /// Bietet Zugriff auf den aktuellen Navigation-Zustand.
        /// </summary>
        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        #endregion

        #region public properties of providers

        /// <summary>
        /// Created once by the ViewModel getter, so the view's bindings and this controller share a
        /// single view-model instance for the dialog's lifetime.
        /// </summary>
        private ActivatePeldeRelGroupViewModel _viewModel;

        /// <summary>
        /// Datentyp, der die zur Anzeige benoetigten Daten haelt.
        /// </summary>
        public ActivatePeldeRelGroupViewModel ViewModel =>
            _viewModel ?? (_viewModel = new ActivatePeldeRelGroupViewModel(ResourceDataManager, NavigationStateWorkItem));

        #endregion

        #region states

        /// <summary>
        /// Gets or sets den ActivatePeldeRelGroup-Parameter
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration")]
        public ActivatePeldeRelGroupConfiguration Configuration
        {
            // No copy is kept here; the view model is the only holder of the configuration.
            get => ViewModel.Configuration;
            // Going through SetConfiguration rather than a plain property lets the view model
            // rebuild its display data from the new configuration.
            set => ViewModel.SetConfiguration(value);
        }

        #endregion

        #region event handling

        /// <summary>
        /// Aktualisiert die Anzeige.
        /// </summary>
        /// <param name="sender">Der Absender des Events.</param>
        /// <param name="args">Die beschreibenden Argumente.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration", ThreadOption.UserInterface)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // The recording scope wraps the assignment, so anything SetConfiguration triggers is
            // recorded under this opcode.
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsPresentationModule.ControllerOnConfigurationChanged))
            {
                // If args is null, or NewValue is not an ActivatePeldeRelGroupConfiguration,
                // null is passed on to SetConfiguration.
                Configuration = args?.NewValue as ActivatePeldeRelGroupConfiguration;
            }
        }

        /// <summary>
        /// Toggelt den IgnoreState des geklickten Buttons.
        /// </summary>
        /// <param name="sender">Der Absender des Events.</param>
        /// <param name="e">Die beschreibenden Argumente.</param>
        public void OnMachineEntryIgnoreButtonClicked(object sender, ActionClickedEventArgs e)
        {
            // Rejects null arguments before e.Parameter and e.Key are read.
            Guard.ArgumentNotNull(e, nameof(e));

            // The as-cast turns a non-string Parameter into null, and UpdateState receives it that
            // way.
            ViewModel.UpdateState(e.Parameter as string, e.Key);
        }

        /// <summary>
        /// Führt die gewählten Modifikationen des Aktivierungsstatus der Maschinen durch.
        /// </summary>
        /// <param name="sender">Der Absender des Events.</param>
        /// <param name="e">Die beschreibenden Argumente.</param>
        public void OnButtonOkClicked(object sender, EventArgs e)
        {
            // update machine states
            ActivatePeldeRelGroupWorkItemHandler.UpdateMachineStates(ViewModel.StatesToChange);

            // close dialog
            ActivatePeldeRelGroupWorkItemHandler.CloseDialog();
        }

        /// <summary>
        /// Schließt den Dialog.
        /// </summary>
        /// <param name="sender">Der Absender des Events.</param>
        /// <param name="e">Die beschreibenden Argumente.</param>
        public void OnButtonCancelClicked(object sender, EventArgs e)
        {
            // close dialog
            ActivatePeldeRelGroupWorkItemHandler.CloseDialog();
        }

        #endregion
    }
}
