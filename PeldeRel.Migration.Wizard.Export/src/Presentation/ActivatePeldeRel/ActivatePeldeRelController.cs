/*
 * Connects the activation page's view model to the wizard's shared state and turns the user's
 * clicks into actions. The view model is created lazily from the injected resource manager. The
 * Configuration property is bound to a shared state key and passes values straight through to the
 * view model, and OnConfigurationChanged pushes every later state change into it on the UI thread.
 * Link clicks, the activate button and generic action clicks each open a recording scope and then
 * hand an action key, with an optional parameter, to the work item, which must implement
 * IActionHandler.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel
{
    #region using

    using System;
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
    using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel.ViewModels;
    using PeldeRel.OpCodes;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;

    #endregion

    /// <summary>
    /// Controller for the Presentation Module <see cref="ActivatePeldeRelModule"/>.
    /// </summary>
    public class ActivatePeldeRelController : Controller
    {
        #region Fields

        /// <summary>
        /// Backing field for ViewModel; it stays null until that property is first read.
        /// </summary>
        private ActivatePeldeRelViewModel _activatePeldeRelViewModel;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the action handler.
        /// </summary>
        /// <value>The action handler.</value>
        private IActionHandler ActionHandler
        {
            get
            {
                // Yields null when the work item does not implement IActionHandler; in that case
                // every click handler below throws a NullReferenceException at ExecuteAction.
                return WorkItem as IActionHandler;
            }
        }

        /// <summary>
        /// Get's or sets the value of <see cref="IResourceDataManager"/>.
        /// </summary>
        /// <value>The resource data manager.</value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager
        {
            // Filled in through the ServiceDependency attribute. It must be set before ViewModel
            // is first read, because that is the moment its value is passed to the view model.
            get;
            set;
        }
        /// <summary>
        /// Get the value of <see cref="ActivatePeldeRelViewModel" />.
        /// </summary>        
        /// <value>
        /// The value of <see cref="ActivatePeldeRelViewModel"/>.
        /// </value>
        public ActivatePeldeRelViewModel ViewModel
        {
            get
            {
                // Creates the view model on first access and reuses it afterwards, so a
                // ResourceDataManager assigned later never reaches it.
                return _activatePeldeRelViewModel ?? (_activatePeldeRelViewModel = new ActivatePeldeRelViewModel(ResourceDataManager));
            }
        }

        #endregion

        #region States

        /// <summary>
        /// Gets or sets the value of <see cref="ActivatePeldeRelConfiguration" /> shared state variable
        /// </summary>
        /// <value>The value of the Configuration.</value>
        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelView.Configuration")]
        public ActivatePeldeRelConfiguration Configuration
        {
            get
            {
                // Has no storage of its own: reads and writes both go through the view model, so
                // this property and the view model always refer to the same configuration.
                return ViewModel.ActivatePeldeRelConfiguration;
            }
            set
            {
                ViewModel.SetConfiguration(value);
            }
        }
        #endregion

        #region State Changes

        /// <summary>
        /// Synchronizes shared state variable with value of <see cref="ActivatePeldeRelViewModel.ActivatePeldeRelConfiguration" />
        /// </summary>        
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelView.Configuration", ThreadOption.UserInterface)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // The recording scope is disposed when the using block ends, also when the setter
            // throws.
            using (DmsRecorder.RecordScope(Reasons.ActiveUser,
                                           ActivateDmsPresentationModule.ControllerOnConfigurationChanged))
            {
                // Null args, or a NewValue that is not an ActivatePeldeRelConfiguration, sets
                // the configuration to null instead of keeping the previous one.
                Configuration = (args != null) ? args.NewValue as ActivatePeldeRelConfiguration : null;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Executes action by using <see cref="ActionHandler"/> service.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkClickedEventArgs"/> instance containing the event data.</param>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            using (DmsRecorder.RecordScope(Reasons.ActiveUser,
                                           ActivateDmsPresentationModule.ControllerOnLinkClicked))
            {
                // The clicked link's text itself serves as the action key, and no parameter is
                // passed.
                ActionHandler.ExecuteAction(e.LinkText, null);
            }
        }

        /// <summary>
        /// Executes action by using <see cref="ActionHandler" /> service.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        public void OnActivatePeldeRelClicked(object sender, EventArgs e)        
        {
            Guard.ArgumentNotNull(e, "e");

            using (DmsRecorder.RecordScope(Reasons.ActiveUser,
                                           ActivateDmsPresentationModule.ControllerOnActivatePeldeRelClicked))
            {
                // The action key is the string in the button's Tag. The guard above checks only e,
                // so a sender that is not a RoundedButton makes the cast yield null and the Tag
                // access throw.
                ActionHandler.ExecuteAction((sender as RoundedButton).Tag as string, null);
            }
        }

        /// <summary>
        /// Executes an action by using <see cref="ActionHandler"/> service.
        /// </summary>
        /// <param name="e">The <see cref="ActionClickedEventArgs"/> instance containing the event data.</param>
        public void OnActionClicked(ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            using (DmsRecorder.RecordScope(Reasons.ActiveUser,
                                           ActivateDmsPresentationModule.ControllerOnActionClicked))
            {
                // Unlike the two handlers above, this one forwards both the key and the parameter
                // carried by the event args.
                ActionHandler.ExecuteAction(e.Key, e.Parameter);
            }
        }
        #endregion
    }
}
