using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationDocuments.ViewModels
{
    /// <summary>
    /// View model of <see cref="MigrationDocumentsController" />
    /// </summary>
    public class MigrationDocumentsViewModel : ViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Gets the <see cref="MigrationDocumentsConfiguration" />
        /// </summary>
        public MigrationDocumentsConfiguration MigrationDocumentsConfiguration { get; private set; }

        /// <summary>
        /// Gets the headline text
        /// </summary>
        public string HeadlineText { get; private set; }

        /// <summary>
        /// Gets the top hint text
        /// </summary>
        public string TopHintText { get; private set; }
        
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Sets the <see cref="MigrationDocumentsConfiguration" />
        /// </summary>
        /// <param name="migrationDocumentsConfiguration"></param>
        public void SetMigrationDocumentsConfiguration(MigrationDocumentsConfiguration migrationDocumentsConfiguration)
        {
            MigrationDocumentsConfiguration = migrationDocumentsConfiguration;
            UpdateTexts();
            FirePropertyChanged(nameof(HeadlineText));
            FirePropertyChanged(nameof(TopHintText));
        }
        #endregion
        
        #region Private Methods

        /// <summary>
        /// Updates the texts
        /// </summary>
        private void UpdateTexts()
        {
            HeadlineText = MigrationDocumentsConfiguration.HeadlineText;
            TopHintText = MigrationDocumentsConfiguration.TopHintText;
        }
        #endregion
    }
}
