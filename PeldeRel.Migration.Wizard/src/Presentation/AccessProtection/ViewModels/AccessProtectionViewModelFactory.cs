/*
 * Builds AccessProtectionViewModel instances from the resource manager and navigation state it
 * holds, loading static texts and then images. The returned model has no report yet, so
 * SetRequirementsReport must come first.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Presentation.AccessProtection.ViewModels
{
    public class AccessProtectionViewModelFactory
    {
        private readonly IMigrationWizardResourceManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        /// <summary>
        /// Arguments are not checked here; a null is rejected by the view model's Guard only when
        /// CreateViewModel runs.
        /// </summary>
        public AccessProtectionViewModelFactory(
            IMigrationWizardResourceManager resourceDataManager,
            INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;
        }

        public AccessProtectionViewModel CreateViewModel()
        {
            var viewModel = new AccessProtectionViewModel(_resourceDataManager, _navigationStateWorkItem);

            viewModel.SetStaticTexts();
            viewModel.SetStaticImages();

            return viewModel;
        }
    }
}
