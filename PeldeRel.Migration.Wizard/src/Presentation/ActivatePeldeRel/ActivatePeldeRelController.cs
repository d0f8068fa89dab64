/*
 * Routes the user actions of the activation page to the work item's action handler, and passes the
 * configuration stored under a state key to its view model. Each handler opens a recorder scope
 * tagged as user-initiated, which closes when the handler returns or throws. Inside it, the
 * handler hands an action key (link text, button tag or event key) to ExecuteAction.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.EventModel;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
    public class ActivatePeldeRelController : Controller
    {
        #region Private Variables
        private ActivatePeldeRelViewModel _activatePeldeRelViewModel;
        #endregion

        #region Private Properties

        private IActionHandler ActionHandler
        {
            // The cast is evaluated on every read and yields null when the WorkItem does not
            // implement IActionHandler.
            get { return WorkItem as IActionHandler; }
        }

        #endregion

        #region Public Properties

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public ActivatePeldeRelViewModel ViewModel
        {
            get
            {
                // The view model is created on first read with the injected ResourceDataManager,
                // so the service must be set before anything reads ViewModel or Configuration.
                return _activatePeldeRelViewModel ??
                       (_activatePeldeRelViewModel = new ActivatePeldeRelViewModel(ResourceDataManager));
            }
        }

        /// <summary>
        /// Konfiguration
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelView.Configuration")]
        public ActivatePeldeRelConfiguration Configuration
        {
            // The view model holds the value; the state key only routes reads and writes to it.
            get { return ViewModel.ActivatePeldeRelConfiguration; }
            set
            {
                // Every assignment, including null, goes through SetConfiguration.
                ViewModel.SetConfiguration(value);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Wird ausgelöst, wenn die Konfiguration geändert wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelView.Configuration", ThreadOption.UserInterface)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            using (DmsRecorder.RecordScope(
                Reasons.UserInitiatedAction,
                OpCodes.ActivateDmsPresentationModule.ControllerOnConfigurationChanged))
            {
                // If args is null or NewValue is not an ActivatePeldeRelConfiguration, null is
                // passed on to the view model.
                Configuration = args?.NewValue as ActivatePeldeRelConfiguration;
            }
        }

        /// <summary>
        /// Behandelt LinkLabel.LinkClicked Ereignisse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Throws for a null event argument before any recording starts.
            Guard.ArgumentNotNull(e, nameof(e));

            using (DmsRecorder.RecordScope(
                Reasons.UserInitiatedAction,
                OpCodes.ActivateDmsPresentationModule.ControllerOnLinkClicked))
            {
                // The clicked link's text is used directly as the action key, and no parameter is
                // passed.
                ActionHandler.ExecuteAction(e.LinkText, null);
            }
        }

        /// <summary>
        /// Behandelt Event für Aktivierungsklick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnActivatePeldeRelClicked(object sender, EventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            using (DmsRecorder.RecordScope(
                Reasons.UserInitiatedAction,
                OpCodes.ActivateDmsPresentationModule.ControllerOnActivatePeldeRelClicked))
            {
                // The action key is kept in the button's Tag. A sender that is not a
                // RoundedButton, or a Tag that is not a string, gives null.
                var key = (sender as RoundedButton)?.Tag as string;

                // A null, empty or whitespace key ends the handler without running any action.
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }

                ActionHandler.ExecuteAction(key, null);
            }
        }

        /// <summary>
        /// Behandelt Event für Aktionsklick.
        /// </summary>
        /// <param name="e"></param>
        public void OnActionClicked(ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            using (DmsRecorder.RecordScope(
                Reasons.UserInitiatedAction,
                OpCodes.ActivateDmsPresentationModule.ControllerOnActionClicked))
            {
                // Here the event supplies both the key and the parameter, while the other handlers
                // pass null as the parameter.
                ActionHandler.ExecuteAction(e.Key, e.Parameter);
            }
        }

        #endregion
    }
}
