// The export wizard's own copy of 028's AreaNamesConfigurationController.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Controls the dialog that edits area names. It creates its view model on first use from the
 * injected resource data manager, and forwards the requirements report set on its state-bound
 * property into that view model. OK and Cancel clicks become named actions on the owning work
 * item: OK saves the view model's areas and then closes, while Cancel only closes.
 */
using System;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation.AreaConfiguration.ViewModels;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.AreaConfiguration
{
    public class AreaNamesConfigurationController : Controller
    {
        /******************************************************
         * Private members.
         ******************************************************/
        private AreaNamesConfigurationViewModel _viewModel;

        /******************************************************
         * Public properties.
         ******************************************************/
        public IActionHandler ActionHandler
        {
            get
            {
                // Yields null when the work item does not implement IActionHandler.
                return WorkItem as IActionHandler;
            }
        }

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public AreaNamesConfigurationViewModel ViewModel
        {
            get
            {
                // Built on first access, so ResourceDataManager must already be injected by then;
                // injecting it later does not change a view model that already exists.
                return _viewModel ?? ( _viewModel = new AreaNamesConfigurationViewModel(ResourceDataManager) );
            }
        }

        /// <summary>
        /// State holding the <see cref="Interface.BusinessObjects.RequirementsReport"/>.
        /// </summary>
        [State( "PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport" )]
        public RequirementsReport RequirementsReport
        {
            get
            {
                // The controller keeps no copy of the report of its own; the view model holds it.
                return ViewModel.RequirementsReport;
            }
            set
            {
                // Setting the report also creates the view model if it does not exist yet.
                ViewModel.SetRequirementsReport(value);
            }
        }

        /******************************************************
         * Public methods.
         ******************************************************/
        public void OnOkClicked(object sender, EventArgs e)
        {
            // The save runs first and gets the view model's AreasDms; the dialog closes only after
            // that.
            ActionHandler.ExecuteAction( "SaveAreaNames", ViewModel.AreasDms );
            ActionHandler.ExecuteAction( "CloseDialog", null );
        }

        public void OnCancelClicked(object sender, EventArgs e)
        {
            // Closes without the SaveAreaNames action, so edits are not passed on.
            ActionHandler.ExecuteAction( "CloseDialog", null );
        }
    }
}
