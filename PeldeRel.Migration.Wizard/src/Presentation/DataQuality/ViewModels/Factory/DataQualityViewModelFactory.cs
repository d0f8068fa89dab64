/*
 * Creates a data quality view model with its static texts and images loaded and the error content
 * as its starting state. It disables the refresh button when the application runs read-only.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Presentation.DataQuality.ViewModels.Factory
{
    public class DataQualityViewModelFactory
    {
        private readonly IMigrationWizardResourceManager _resourceManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        public DataQualityViewModelFactory(IMigrationWizardResourceManager resourceManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceManager = resourceManager;
            _navigationStateWorkItem = navigationStateWorkItem;
        }

        public DataQualityViewModel CreateViewModel()
        {
            var viewModel = new DataQualityViewModel(_resourceManager);
            viewModel.SetStaticTexts();
            viewModel.SetStaticImages();
            viewModel.SetErrorContent();
            
            // This only disables the button. In read-write mode it keeps its default enabled
            // state. The navigation state work item must be non-null, since the constructor does
            // not check it.
            if (_navigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
                viewModel.SetReadOnlyMode(true);
            }

            return viewModel;
        }
    }
}
