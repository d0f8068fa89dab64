/*
 * Holds the values shown on the migration wizard's expert settings dialog and writes every edit
 * straight through to a MigrationConfiguration object. The constructor reads all caption strings
 * once from the resource manager. SetMigrationConfiguration must run before any value property is
 * set, because each setter stores the value in its own field, copies it into
 * MigrationConfiguration and raises a property-changed notification for bindings.
 * IsAreaMappingExpertModeActive is the one exception: it keeps no field and reads and writes a
 * process-wide feature toggle instead of the configuration object.
 */
using PeldeRel.FeatureToggle;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfiguration.ViewModels
{
    /// <summary>
    /// Each editable value is held twice, in a private field returned by the getter and in the
    /// shared MigrationConfiguration, and the setters keep the two equal. This class does not
    /// observe the configuration object, so values changed there by other code only appear here
    /// after SetMigrationConfiguration is called again.
    /// </summary>
    public class MigrationExpertConfigurationViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Needs a non-null resource manager. Captions are read only here: the get-only ones cannot
        /// change afterwards, and DialogTitle and the four button texts can change only through
        /// their public setters.
        /// </summary>
        public MigrationExpertConfigurationViewModel(IResourceDataManager resourceDataManager)
        {
            // The recording scope wraps the whole initialisation under the Init module code, with
            // StopWatch.IfSlow as the recording mode. The argument text is built with
            // string.Format before the null check, and string.Format accepts a null argument
            // without throwing, so a null manager is rejected by the guard rather than here.
            using (DmsRecorder.RecordScope(StopWatch.IfSlow, MigrationExpertConfigurationViewModelModule.Init, string.Format("resourceDataManager:{0}", resourceDataManager)))
            {
                // Runs before the first Get call, which would otherwise dereference a null
                // manager.
                Guard.ArgumentNotNull(resourceDataManager, "resourceDataManager");

                // Every caption is looked up by key in the same resource set. The keys are plain
                // strings, so a renamed key is only noticed at runtime.
                DialogTitle = resourceDataManager.Get<string>("MigrationExpertConfigurationDialogTitleText", "PeldeRel.Migration.Wizard.Resources");
                SetConfigurationText = resourceDataManager.Get<string>("MigrationExpertConfigurationSetConfigurationText", "PeldeRel.Migration.Wizard.Resources");
                ResetConfigurationText = resourceDataManager.Get<string>("MigrationExpertConfigurationResetConfigurationText", "PeldeRel.Migration.Wizard.Resources");
                CancelText = resourceDataManager.Get<string>("MigrationExpertConfigurationCancelText", "PeldeRel.Migration.Wizard.Resources");
                BlockSizeText = resourceDataManager.Get<string>("MigrationExpertConfigurationBlockSizeText", "PeldeRel.Migration.Wizard.Resources");
                DiskSpaceFactorMediasText = resourceDataManager.Get<string>("MigrationExpertConfigurationDiskSpaceFactorMediasText", "PeldeRel.Migration.Wizard.Resources");
                TimeoutText = resourceDataManager.Get<string>("MigrationExpertConfigurationTimeout", "PeldeRel.Migration.Wizard.Resources");
                RestoreLogsText = resourceDataManager.Get<string>("MigrationExpertConfigurationRestoreLogsText", "PeldeRel.Migration.Wizard.Resources");
                RestoreMigrationSettingsText = resourceDataManager.Get<string>("MigrationExpertConfigurationRestoreMigrationSettingsText", "PeldeRel.Migration.Wizard.Resources");
                ActivateWithoutMissingDocumentsCheckText = resourceDataManager.Get<string>("ActivateWithoutMissingDocumentsCheckText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateInspectionAnwaltText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateInspectionAnwaltText", "PeldeRel.Migration.Wizard.Resources");
                IsAreaMappingExpertModeActiveText = resourceDataManager.Get<string>("MigrationExpertConfigurationIsAreaMappingExpertModeActiveText", "PeldeRel.Migration.Wizard.Resources");
                IgnoreErrorsText = resourceDataManager.Get<string>("MigrationExpertConfigurationIgnoreErrorsText", "PeldeRel.Migration.Wizard.Resources");
                SkipAnalyseGroupsText = resourceDataManager.Get<string>("MigrationExpertConfigurationSkipAnalyseGroupsText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateMissingAclRightsInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateMissingAclRightsInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateMailRetrieveServiceInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateMailRetrieveServiceInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateDiskSpaceInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateDiskSpaceInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateHasDocumentsWithAktenInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateHasDoucmentsWithAktenInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateAreasDmsClassicInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateAreasDmsClassicInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateAreasDmsClassicCountInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateAreasDmsClassicCountInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateCheckAclRightsInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateCheckAclRightsInspectionText", "PeldeRel.Migration.Wizard.Resources");
                DeactivateDocuAclInspectionText = resourceDataManager.Get<string>("MigrationExpertConfigurationDeactivateDocuAclInspectionText", "PeldeRel.Migration.Wizard.Resources");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attaches the dialog to a configuration object and loads its current values into the view
        /// model. Only a reference is stored, so every later setter edits the caller's instance
        /// directly. A null argument is stored and then fails with a NullReferenceException on the
        /// first read below. IsAreaMappingExpertModeActive is not loaded here, because its state
        /// lives in the feature toggle and not in MigrationConfiguration.
        /// </summary>
        public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
        {
            // The argument text is formatted from the configuration object's ToString, under the
            // SetMigrationConfiguration module code.
            using (DmsRecorder.RecordScope(StopWatch.IfSlow, MigrationExpertConfigurationViewModelModule.SetMigrationConfiguration, string.Format("migrationConfiguration:{0}", migrationConfiguration)))
            {
                // Must be assigned before the loads below, because every property setter writes
                // back into MigrationConfiguration and would otherwise reach the previous object
                // or null.
                MigrationConfiguration = migrationConfiguration;

                // Each value goes through its public setter rather than straight into the field.
                // The setter writes the same value back into the configuration, so nothing changes
                // there, and raises PropertyChanged so bound controls refresh. For example, a
                // configuration with BlockSize 500 sets _blockSize to 500, writes 500 back and
                // notifies "BlockSize".
                BlockSize = MigrationConfiguration.BlockSize;
                DiskSpaceFactorMedias = MigrationConfiguration.DiskSpaceFactorMedias;
                Timeout = MigrationConfiguration.Timeout;
                // MigrateAnnotations, MigrateRevisions and SkipMediaInspection are loaded and
                // written back like the others, but this class has no caption property for them.
                MigrateAnnotations = MigrationConfiguration.MigrateAnnotations;
                MigrateRevisions = MigrationConfiguration.MigrateRevisions;
                // The configuration member is ActivateWithoutMissingDocumentsCheck, while the
                // view-model property carries the suffix Value.
                ActivateWithoutMissingDocumentsCheckValue = MigrationConfiguration.ActivateWithoutMissingDocumentsCheck;
                SkipMediaInspection = MigrationConfiguration.SkipMediaInspection;
                DeactivateInspectionAnwalt = MigrationConfiguration.DeactivateInspectionAnwalt;
                IgnoreErrors = MigrationConfiguration.IgnoreErrors;
                SkipAnalyseGroups = MigrationConfiguration.SkipAnalyseGroups;
                DeactivateMissingAclRightsInspection = MigrationConfiguration.DeactivateMissingAclRightsInspection;
                DeactivateMailRetrieveServiceInspection = MigrationConfiguration.DeactivateMailRetrieveServiceInspection;
                DeactivateDiskSpaceInspection = MigrationConfiguration.DeactivateDiskSpaceInspection;
                DeactivateHasDocumentsWithAktenInspection = MigrationConfiguration.DeactivateHasDocumentsWithAktenInspection;
                DeactivateAreasDmsClassicInspection = MigrationConfiguration.DeactivateAreasDmsClassicInspection;
                DeactivateAreasDmsClassicCountInspection = MigrationConfiguration.DeactivateAreasDmsClassicCountInspection;
                DeactivateCheckAclRightsInspection = MigrationConfiguration.DeactivateCheckAclRightsInspection;
                DeactivateDocuAclInspection = MigrationConfiguration.DeactivateDocuAclInspection;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only SetMigrationConfiguration can replace this, through the private setter. It is null
        /// until that call, which is why every value setter below depends on that call having run.
        /// </summary>
        public MigrationConfiguration MigrationConfiguration { get; private set; }

        /// <summary>
        /// DialogTitle and the four texts after it keep public setters. The get-only captions
        /// further down can be assigned only in the constructor.
        /// </summary>
        public string DialogTitle { get; set; }

        public string SetConfigurationText { get; set; }

        public string ResetConfigurationText { get; set; }

        public string CancelText { get; set; }

        public string BlockSizeText { get; set; }
        /// <summary>
        /// The getter returns this field. It equals MigrationConfiguration.BlockSize only while
        /// every write goes through the property.
        /// </summary>
        private int _blockSize;
        public int BlockSize
        {
            get
            {
                return _blockSize;
            }
            set
            {
                // The field is set first, then the configuration, then the notification, so a
                // binding that re-reads BlockSize on the event already sees the new value. No
                // range check is made: zero or negative values pass through unchanged.
                _blockSize = value;
                MigrationConfiguration.BlockSize = value;
                FirePropertyChanged("BlockSize");
            }
        }

        public string DiskSpaceFactorMediasText { get; set; }
        /// <summary>
        /// Same write-through pattern as BlockSize, here for a double.
        /// </summary>
        private double _diskSpaceFactorMedias;
        public double DiskSpaceFactorMedias
        {
            get
            {
                return _diskSpaceFactorMedias;
            }
            set
            {
                // Fractional values are kept exactly as entered, and no lower or upper bound is
                // applied before the copy into the configuration.
                _diskSpaceFactorMedias = value;
                MigrationConfiguration.DiskSpaceFactorMedias = value;
                FirePropertyChanged("DiskSpaceFactorMedias");
            }
        }

        public string TimeoutText { get; set; }
        /// <summary>
        /// The integer is copied one-to-one into the configuration. No unit conversion or bounds
        /// check happens here.
        /// </summary>
        private int _timeout;
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
                MigrationConfiguration.Timeout = value;
                FirePropertyChanged("Timeout");
            }
        }

        /// <summary>
        /// These two captions have no matching value property in this class.
        /// </summary>
        public string RestoreLogsText { get; set; }

        public string RestoreMigrationSettingsText { get; set; }

        private bool _migrateAnnotations;
        /// <summary>
        /// Has no caption property. The value is still written through and notified like the
        /// captioned switches.
        /// </summary>
        public bool MigrateAnnotations
        {
            get
            {
                return _migrateAnnotations;
            }
            set
            {
                _migrateAnnotations = value;
                MigrationConfiguration.MigrateAnnotations = value;
                FirePropertyChanged("MigrateAnnotations");
            }
        }

        private bool _migrateRevisions;
        public bool MigrateRevisions
        {
            get
            {
                return _migrateRevisions;
            }
            set
            {
                _migrateRevisions = value;
                MigrationConfiguration.MigrateRevisions = value;
                FirePropertyChanged("MigrateRevisions");
            }
        }

        /// <summary>
        /// A get-only caption. Unlike the other keys, its resource key is the property name itself,
        /// without the dialog prefix.
        /// </summary>
        public string ActivateWithoutMissingDocumentsCheckText { get; }
        private bool _activateWithoutMissingDocumentsCheckValue;
        /// <summary>
        /// Bindings must use this property name, which is also the string passed to
        /// FirePropertyChanged. The configuration member name differs from it.
        /// </summary>
        public bool ActivateWithoutMissingDocumentsCheckValue
        {
            get
            {
                return _activateWithoutMissingDocumentsCheckValue;
            }
            set
            {
                _activateWithoutMissingDocumentsCheckValue = value;
                MigrationConfiguration.ActivateWithoutMissingDocumentsCheck = value;
                FirePropertyChanged("ActivateWithoutMissingDocumentsCheckValue");
            }
        }

        private bool _skipMediaInspection;
        public bool SkipMediaInspection
        {
            get
            {
                return _skipMediaInspection;
            }
            set
            {
                _skipMediaInspection = value;
                MigrationConfiguration.SkipMediaInspection = value;
                FirePropertyChanged("SkipMediaInspection");
            }
        }

        public string DeactivateInspectionAnwaltText { get; }
        private bool _deactivateInspectionAnwalt;
        /// <summary>
        /// Same write-through pattern as the other switches. The name is used as it stands in both
        /// the view model and the configuration.
        /// </summary>
        public bool DeactivateInspectionAnwalt
        {
            get
            {
                return _deactivateInspectionAnwalt;
            }
            set
            {
                _deactivateInspectionAnwalt = value;
                MigrationConfiguration.DeactivateInspectionAnwalt = value;
                FirePropertyChanged("DeactivateInspectionAnwalt");
            }
        }

        public string IgnoreErrorsText { get; }
        private bool _ignoreErrors;
        /// <summary>
        /// When set, only the flag is stored in MigrationConfiguration. This class applies no other
        /// behaviour.
        /// </summary>
        public bool IgnoreErrors
        {
            get
            {
                return _ignoreErrors;
            }
            set
            {
                _ignoreErrors = value;
                MigrationConfiguration.IgnoreErrors = value;
                FirePropertyChanged("IgnoreErrors");
            }
        }

        public string SkipAnalyseGroupsText { get; }
        private bool _skipAnalyseGroups;
        public bool SkipAnalyseGroups
        {
            get
            {
                return _skipAnalyseGroups;
            }
            set
            {
                _skipAnalyseGroups = value;
                MigrationConfiguration.SkipAnalyseGroups = value;
                FirePropertyChanged("SkipAnalyseGroups");
            }
        }

        public string IsAreaMappingExpertModeActiveText { get; }
        /// <summary>
        /// Unlike the other switches, this has no backing field and is not stored in
        /// MigrationConfiguration. The getter asks the feature toggle on every read, so the value
        /// is shared with everything that checks "AreaMappingExpertMode", and
        /// SetMigrationConfiguration never changes it.
        /// </summary>
        public bool IsAreaMappingExpertModeActive
        {
            get
            {
                return Feature.IsActive("AreaMappingExpertMode");
            }
            set
            {
                // Each call passes a new lambda that ignores the feature identity it receives and
                // returns the value captured by this call. For example, setting false registers a
                // lambda that returns false.
                Feature.AddCustomFeatureIsActiveStrategy("AreaMappingExpertMode", (featureIdentity) => value);
                // The notification comes after the strategy is registered, so a binding that
                // re-reads the getter queries the toggle only once the new strategy is in place.
                FirePropertyChanged("IsAreaMappingExpertModeActive");
            }
        }

        public string DeactivateMissingAclRightsInspectionText { get; }
        private bool _deactivateMissingAclRightsInspection;
        /// <summary>
        /// The remaining Deactivate switches follow the BlockSize pattern: field, then the
        /// configuration member of the same name, then a notification whose string must match the
        /// property name exactly, or bindings will not refresh.
        /// </summary>
        public bool DeactivateMissingAclRightsInspection
        {
            get
            {
                return _deactivateMissingAclRightsInspection;
            }
            set
            {
                _deactivateMissingAclRightsInspection = value;
                MigrationConfiguration.DeactivateMissingAclRightsInspection = value;
                FirePropertyChanged("DeactivateMissingAclRightsInspection");
            }
        }

        public string DeactivateMailRetrieveServiceInspectionText { get; }
        private bool _deactivateMailRetrieveServiceInspection;
        public bool DeactivateMailRetrieveServiceInspection
        {
            get
            {
                return _deactivateMailRetrieveServiceInspection;
            }
            set
            {
                _deactivateMailRetrieveServiceInspection = value;
                MigrationConfiguration.DeactivateMailRetrieveServiceInspection = value;
                FirePropertyChanged("DeactivateMailRetrieveServiceInspection");
            }
        }

        public string DeactivateDiskSpaceInspectionText { get; }
        private bool _deactivateDiskSpaceInspection;
        /// <summary>
        /// Independent of DiskSpaceFactorMedias: this class neither clears nor checks one when the
        /// other changes.
        /// </summary>
        public bool DeactivateDiskSpaceInspection
        {
            get
            {
                return _deactivateDiskSpaceInspection;
            }
            set
            {
                _deactivateDiskSpaceInspection = value;
                MigrationConfiguration.DeactivateDiskSpaceInspection = value;
                FirePropertyChanged("DeactivateDiskSpaceInspection");
            }
        }

        public string DeactivateHasDocumentsWithAktenInspectionText { get; }
        private bool _deactivateHasDocumentsWithAktenInspection;
        public bool DeactivateHasDocumentsWithAktenInspection
        {
            get
            {
                return _deactivateHasDocumentsWithAktenInspection;
            }
            set
            {
                _deactivateHasDocumentsWithAktenInspection = value;
                MigrationConfiguration.DeactivateHasDocumentsWithAktenInspection = value;
                FirePropertyChanged("DeactivateHasDocumentsWithAktenInspection");
            }
        }

        public string DeactivateAreasDmsClassicInspectionText { get; }
        private bool _deactivateAreasDmsClassicInspection;
        /// <summary>
        /// This flag and DeactivateAreasDmsClassicCountInspection are separate values with separate
        /// captions. Setting one never changes the other.
        /// </summary>
        public bool DeactivateAreasDmsClassicInspection
        {
            get
            {
                return _deactivateAreasDmsClassicInspection;
            }
            set
            {
                _deactivateAreasDmsClassicInspection = value;
                MigrationConfiguration.DeactivateAreasDmsClassicInspection = value;
                FirePropertyChanged("DeactivateAreasDmsClassicInspection");
            }
        }

        public string DeactivateAreasDmsClassicCountInspectionText { get; }
        private bool _deactivateAreasDmsClassicCountInspection;
        public bool DeactivateAreasDmsClassicCountInspection
        {
            get
            {
                return _deactivateAreasDmsClassicCountInspection;
            }
            set
            {
                _deactivateAreasDmsClassicCountInspection = value;
                MigrationConfiguration.DeactivateAreasDmsClassicCountInspection = value;
                FirePropertyChanged("DeactivateAreasDmsClassicCountInspection");
            }
        }

        public string DeactivateCheckAclRightsInspectionText { get; }
        private bool _deactivateCheckAclRightsInspection;
        public bool DeactivateCheckAclRightsInspection
        {
            get
            {
                return _deactivateCheckAclRightsInspection;
            }
            set
            {
                _deactivateCheckAclRightsInspection = value;
                MigrationConfiguration.DeactivateCheckAclRightsInspection = value;
                FirePropertyChanged("DeactivateCheckAclRightsInspection");
            }
        }

        public string DeactivateDocuAclInspectionText { get; }
        private bool _deactivateDocuAclInspection;
        /// <summary>
        /// The last write-through switch. As with all the others, a value set before
        /// SetMigrationConfiguration updates the field first and then fails on the configuration
        /// write.
        /// </summary>
        public bool DeactivateDocuAclInspection
        {
            get
            {
                return _deactivateDocuAclInspection;
            }
            set
            {
                _deactivateDocuAclInspection = value;
                MigrationConfiguration.DeactivateDocuAclInspection = value;
                FirePropertyChanged("DeactivateDocuAclInspection");
            }
        }

        #endregion
    }
}
