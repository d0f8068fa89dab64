using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration.Controllers;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration.ViewModels
{
    /// <summary>
    /// View-Model for the controller <see cref="MigrationExpertConfigurationController"/>
    /// </summary>
    public class MigrationExpertConfigurationViewModel : ViewModelBase
    {
        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceDataManager"></param>
        public MigrationExpertConfigurationViewModel(IResourceDataManager resourceDataManager)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            DialogTitle = resourceDataManager.Get<string>("MigrationExpertConfigurationDialogTitleText", "PeldeRel.Migration.Wizard.Export.Resources");
            SetConfigurationText = resourceDataManager.Get<string>("MigrationExpertConfigurationSetConfigurationText", "PeldeRel.Migration.Wizard.Export.Resources");
            ResetConfigurationText = resourceDataManager.Get<string>("MigrationExpertConfigurationResetConfigurationText", "PeldeRel.Migration.Wizard.Export.Resources");
            CancelText = resourceDataManager.Get<string>("MigrationExpertConfigurationCancelText", "PeldeRel.Migration.Wizard.Export.Resources");
            BlockSizeText = resourceDataManager.Get<string>("MigrationExpertConfigurationBlockSizeText", "PeldeRel.Migration.Wizard.Export.Resources");
            DiskSpaceFactorMediasText = resourceDataManager.Get<string>("MigrationExpertConfigurationDiskSpaceFactorMediasText", "PeldeRel.Migration.Wizard.Export.Resources");
            TimeoutText = resourceDataManager.Get<string>("MigrationExpertConfigurationTimeout", "PeldeRel.Migration.Wizard.Export.Resources");
            RestoreLogsText = resourceDataManager.Get<string>("MigrationExpertConfigurationRestoreLogsText", "PeldeRel.Migration.Wizard.Export.Resources");
            RestoreMigrationSettingsText = resourceDataManager.Get<string>("MigrationExpertConfigurationRestoreMigrationSettingsText", "PeldeRel.Migration.Wizard.Export.Resources");
            ActivateWithoutMissingDocumentsCheckText = resourceDataManager.Get<string>("ActivateWithoutMissingDocumentsCheckText", "PeldeRel.Migration.Wizard.Export.Resources");
            IgnoreErrorsText = resourceDataManager.Get<string>("MigrationExpertConfigurationIgnoreErrorsText", "PeldeRel.Migration.Wizard.Export.Resources");
            SkipAnalyseGroupsText = resourceDataManager.Get<string>("MigrationExpertConfigurationSkipAnalyseGroupsText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateMissingAclRightsInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateMissingAclRightsInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateMailRetrieveServiceInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateMailRetrieveServiceInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateDiskSpaceInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateDiskSpaceInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateHasDocumentsWithAktenInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateHasDocumentsWithAktenInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateCheckAclRightsInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateCheckAclRightsInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
            DeactivateDocuAclInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateDocuAclInspectionText", "PeldeRel.Migration.Wizard.Export.Resources");
        }
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="MigrationConfiguration"/>
        /// </summary>
        public MigrationConfiguration MigrationConfiguration { get; private set; }

        /// <summary>
        /// Gets or sets the dialog title
        /// </summary>
        public string DialogTitle { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the button to set the migration configuration
        /// </summary>
        public string SetConfigurationText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the button to restore the default migration configuration
        /// </summary>
        public string ResetConfigurationText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the button to cancel editing the expert migration configuration
        /// </summary>
        public string CancelText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the label to set the <see cref="BlockSize"/>
        /// </summary>
        public string BlockSizeText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the label to set the <see cref="DiskSpaceFactorMedias"/>
        /// </summary>
        public string DiskSpaceFactorMediasText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the label to set the <see cref="Timeout"/>
        /// </summary>
        public string TimeoutText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the button to restore the BCP-Protocol files on restart
        /// </summary>
        public string RestoreLogsText { get; set; }
        
        /// <summary>
        /// Gets or sets the text of the button to restore the migration settings on restart
        /// </summary>
        public string RestoreMigrationSettingsText { get; set; }
        
        /// <summary>
        /// Gets or sets the size of the blocks for copying the media files
        /// </summary>
        public int BlockSize
        {
            get => _blockSize;
            set
            {
                _blockSize = value;
                MigrationConfiguration.BlockSize = value;
                FirePropertyChanged(nameof(BlockSize));
            }
        }
        private int _blockSize;
        
        /// <summary>
        /// Gets or sets the factor for the calculation of the necessary disk memory for the DMS XML files
        /// </summary>
        public double DiskSpaceFactorMedias
        {
            get => _diskSpaceFactorMedias;
            set
            {
                _diskSpaceFactorMedias = value;
                MigrationConfiguration.DiskSpaceFactorMedias = value;
                FirePropertyChanged(nameof(DiskSpaceFactorMedias));
            }
        }
        private double _diskSpaceFactorMedias;
        
        /// <summary>
        /// Gets or sets the timeout in minutes to restart the migration
        /// </summary>
        public int Timeout
        {
            get => _timeout;
            set
            {
                _timeout = value;
                MigrationConfiguration.Timeout = value;
                FirePropertyChanged(nameof(Timeout));
            }
        }
        private int _timeout;
        
        /// <summary>
        /// Gets or sets whether annotations should be migrated
        /// </summary>
        public bool MigrateAnnotations
        {
            get => _migrateAnnotations;
            set
            {
                _migrateAnnotations = value;
                MigrationConfiguration.MigrateAnnotations = value;
                FirePropertyChanged(nameof(MigrateAnnotations));
            }
        }
        private bool _migrateAnnotations;
        
        /// <summary>
        /// Gets or sets whether revisions should be migrated
        /// </summary>
        public bool MigrateRevisions 
        {
            get => _migrateRevisions;
            set
            {
                _migrateRevisions = value;
                MigrationConfiguration.MigrateRevisions = value;
                FirePropertyChanged(nameof(MigrateRevisions));
            }
        }
        private bool _migrateRevisions;

        /// <summary>
        /// Gets or sets the text of the activate without missing documents check button
        /// </summary>
        public string ActivateWithoutMissingDocumentsCheckText { get; set; }
        
        /// <summary>
        /// Gets or sets whether the activation is done without the missing documents check
        /// </summary>
        public bool ActivateWithoutMissingDocumentsCheckValue
        {
            get => _activateWithoutMissingDocumentsCheckValue;
            set
            {
                _activateWithoutMissingDocumentsCheckValue = value;
                MigrationConfiguration.ActivateWithoutMissingDocumentsCheck = value;
                FirePropertyChanged(nameof(ActivateWithoutMissingDocumentsCheckValue));
            }
        }
        private bool _activateWithoutMissingDocumentsCheckValue;
        
        /// <summary>
        /// Gets or sets whether the media inspection should be skipped
        /// </summary>
        public bool SkipMediaInspection
        {
            get => _skipMediaInspection;
            set
            {
                _skipMediaInspection = value;
                MigrationConfiguration.SkipMediaInspection = value;
                FirePropertyChanged(nameof(SkipMediaInspection));
            }
        }
        private bool _skipMediaInspection;
        
        /// <summary>
        /// Gets the text of the button to skip the analysis of the groups
        /// </summary>
        public string SkipAnalyseGroupsText { get; }
        
        /// <summary>
        /// Gets or sets whether the analysis of the groups should be skipped
        /// </summary>
        public bool SkipAnalyseGroups
        {
            get => _skipAnalyseGroups;
            set
            {
                _skipAnalyseGroups = value;
                MigrationConfiguration.SkipAnalyseGroups = value;
                FirePropertyChanged(nameof(SkipAnalyseGroups));
            }
        }
        private bool _skipAnalyseGroups;
        
        /// <summary>
        /// Gets the text to ignore errors during the inspection and migration
        /// </summary>
        public string IgnoreErrorsText { get; }
        
        /// <summary>
        /// Gets or sets whether errors during the inspection and migration should be ignored
        /// </summary>
        public bool IgnoreErrors
        {
            get => _ignoreErrors;
            set
            {
                _ignoreErrors = value;
                MigrationConfiguration.IgnoreErrors = value;
                FirePropertyChanged(nameof(IgnoreErrors));
            }
        }
        private bool _ignoreErrors;
        
        /// <summary>
        /// Gets the text to deactivate missing acl rights inspection
        /// </summary>
        public string DeactivateMissingAclRightsInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the missing acl rights inspection is deactivated
        /// </summary>
        public bool DeactivateMissingAclRightsInspection
        {
            get => _deactivateMissingAclRightsInspection;
            set
            {
                _deactivateMissingAclRightsInspection = value;
                MigrationConfiguration.DeactivateMissingAclRightsInspection = value;
                FirePropertyChanged(nameof(DeactivateMissingAclRightsInspection));
            }
        }
        private bool _deactivateMissingAclRightsInspection;
        
        /// <summary>
        /// Gets the text to deactivate mail retrieve service inspection
        /// </summary>
        public string DeactivateMailRetrieveServiceInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the mail retrieve service inspection is deactivated
        /// </summary>
        public bool DeactivateMailRetrieveServiceInspection
        {
            get => _deactivateMailRetrieveServiceInspection;
            set
            {
                _deactivateMailRetrieveServiceInspection = value;
                MigrationConfiguration.DeactivateMailRetrieveServiceInspection = value;
                FirePropertyChanged(nameof(DeactivateMailRetrieveServiceInspection));
            }
        }
        private bool _deactivateMailRetrieveServiceInspection;
        
        /// <summary>
        /// Gets the text to deactivate disk space inspection
        /// </summary>
        public string DeactivateDiskSpaceInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the disk space inspection is deactivated
        /// </summary>
        public bool DeactivateDiskSpaceInspection
        {
            get => _deactivateDiskSpaceInspection;
            set
            {
                _deactivateDiskSpaceInspection = value;
                MigrationConfiguration.DeactivateDiskSpaceInspection = value;
                FirePropertyChanged(nameof(DeactivateDiskSpaceInspection));
            }
        }
        private bool _deactivateDiskSpaceInspection;
        
        /// <summary>
        /// Gets the text to deactivate has documents with akte check inspection
        /// </summary>
        public string DeactivateHasDocumentsWithAktenInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the has documents with akte check inspection is deactivated
        /// </summary>
        public bool DeactivateHasDocumentsWithAktenInspection
        {
            get => _deactivateHasDocumentsWithAktenInspection;
            set
            {
                _deactivateHasDocumentsWithAktenInspection = value;
                MigrationConfiguration.DeactivateHasDocumentsWithAktenInspection = value;
                FirePropertyChanged(nameof(DeactivateHasDocumentsWithAktenInspection));
            }
        }
        private bool _deactivateHasDocumentsWithAktenInspection;
        
        /// <summary>
        /// Gets the text to deactivate acl rights inspection
        /// </summary>
        public string DeactivateCheckAclRightsInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the acl rights inspection is deactivated
        /// </summary>
        public bool DeactivateCheckAclRightsInspection
        {
            get => _deactivateCheckAclRightsInspection;
            set
            {
                _deactivateCheckAclRightsInspection = value;
                MigrationConfiguration.DeactivateCheckAclRightsInspection = value;
                FirePropertyChanged(nameof(DeactivateCheckAclRightsInspection));
            }
        }
        private bool _deactivateCheckAclRightsInspection;
        
        /// <summary>
        /// Gets the text to deactivate docu acl inspection
        /// </summary>
        public string DeactivateDocuAclInspectionText { get; }
        
        /// <summary>
        /// Gets or sets whether the docu acl inspection is deactivated
        /// </summary>
        public bool DeactivateDocuAclInspection
        {
            get => _deactivateDocuAclInspection;
            set
            {
                _deactivateDocuAclInspection = value;
                MigrationConfiguration.DeactivateDocuAclInspection = value;
                FirePropertyChanged(nameof(DeactivateDocuAclInspection));
            }
        }
        private bool _deactivateDocuAclInspection;
        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Sets the migration configuration
        /// </summary>
        /// <param name="migrationConfiguration"></param>
        public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
        {
            MigrationConfiguration = migrationConfiguration;
            BlockSize = MigrationConfiguration.BlockSize;
            DiskSpaceFactorMedias = MigrationConfiguration.DiskSpaceFactorMedias;
            Timeout = MigrationConfiguration.Timeout;
            MigrateAnnotations = MigrationConfiguration.MigrateAnnotations;
            MigrateRevisions = MigrationConfiguration.MigrateRevisions;
            ActivateWithoutMissingDocumentsCheckValue = MigrationConfiguration.ActivateWithoutMissingDocumentsCheck;
            SkipMediaInspection = MigrationConfiguration.SkipMediaInspection;
            IgnoreErrors = MigrationConfiguration.IgnoreErrors;
            SkipAnalyseGroups = MigrationConfiguration.SkipAnalyseGroups;
            DeactivateMissingAclRightsInspection = MigrationConfiguration.DeactivateMissingAclRightsInspection;
            DeactivateMailRetrieveServiceInspection = MigrationConfiguration.DeactivateMailRetrieveServiceInspection;
            DeactivateDiskSpaceInspection = MigrationConfiguration.DeactivateDiskSpaceInspection;
            DeactivateHasDocumentsWithAktenInspection = MigrationConfiguration.DeactivateHasDocumentsWithAktenInspection;
            DeactivateCheckAclRightsInspection = MigrationConfiguration.DeactivateCheckAclRightsInspection;
            DeactivateDocuAclInspection = MigrationConfiguration.DeactivateDocuAclInspection;
        }
        #endregion
    }
}
