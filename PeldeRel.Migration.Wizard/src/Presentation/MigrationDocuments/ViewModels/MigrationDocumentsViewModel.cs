/*
 * Holds the headline and hint texts for the documents step, copied out of the configuration object
 * handed to SetMigrationDocumentsConfiguration. The texts are captured when the configuration is
 * set, so later changes inside that configuration object only show up after it is set again.
 */
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;


namespace PeldeRel.Migration.Wizard.Presentation.MigrationDocuments.ViewModels
{
    /// <summary>
    /// View model for documents migration wizard
    /// </summary>
    public class MigrationDocumentsViewModel : ViewModelBase
    {
        /// <summary>
        /// Configuration API for this wizard step
        /// </summary>
        public MigrationDocumentsConfiguration MigrationDocumentsConfiguration { get; private set; }

        /// <summary>
        /// The text for the headline.
        /// </summary>
        public string HeadlineText { get; private set; }

        /// <summary>
        /// Text for the hint before the list.
        /// </summary>
        public string TopHintText { get; private set; }

        /// <summary>
        /// Sets the configuration control.
        /// </summary>
        /// <param name="migrationDocumentsConfiguration">Configuration object.</param>
        public void SetMigrationDocumentsConfiguration(
            MigrationDocumentsConfiguration migrationDocumentsConfiguration)
        {
            // The configuration is stored first because UpdateTexts reads both texts from this
            // property.
            this.MigrationDocumentsConfiguration = migrationDocumentsConfiguration;

            // A null configuration makes UpdateTexts throw a NullReferenceException when it reads
            // the texts, so callers must pass a real object.
            UpdateTexts();
            
            this.FirePropertyChanged(nameof(this.HeadlineText));
            this.FirePropertyChanged(nameof(this.TopHintText));
        }

        /// <summary>
        /// Updates the texts of this control.
        /// </summary>
        private void UpdateTexts()
        {
            // The strings are copied here, so the view model keeps these values even if the
            // configuration's texts change later.
            this.HeadlineText = this.MigrationDocumentsConfiguration.HeadlineText;
            this.TopHintText = this.MigrationDocumentsConfiguration.TopHintText;
        }
    }
}
