/*
 * Creates AccessProtectionViewModel instances that share the factory's three dependencies and
 * already have their texts and images loaded, so callers only have to supply the requirements
 * report.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection.ViewModels
{
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using PeldeRel.Migration.Wizard.Export.Interface.Workflow;

    public class AccessProtectionViewModelFactory
    {
        private readonly IMigrationWizardResourceManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;
        private readonly ICommunicationWorkItem _communicationWorkItem;

        public AccessProtectionViewModelFactory(IMigrationWizardResourceManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem, ICommunicationWorkItem communicationWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;
            _communicationWorkItem = communicationWorkItem;
        }

        public AccessProtectionViewModel CreateViewModel()
        {
            var viewModel = new AccessProtectionViewModel(_resourceDataManager, _navigationStateWorkItem, _communicationWorkItem);
            // Texts load before images. Both calls are virtual, so a derived view model's
            // overrides run here. Each call to CreateViewModel returns a new instance.
            viewModel.SetStaticTexts();
            viewModel.SetStaticImages();

            return viewModel;
        }
    }
}
