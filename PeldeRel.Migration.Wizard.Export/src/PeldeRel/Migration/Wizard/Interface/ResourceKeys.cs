/*
 * Maps symbolic C# names to the string keys under which the wizard's texts and images are looked
 * up, so views and dialogs refer to a named constant instead of a literal. Nested static classes
 * group the keys by view or dialog, and some nest again for sub-views such as the migration state
 * panel or the Arp and Client list variants. Every member is a public const string, so the class
 * holds no state, needs no initialization and imposes no call order; each value is copied into the
 * referencing code at compile time, and a changed value only takes effect where that code is
 * rebuilt. Values are not unique: several constants in different classes carry the same string and
 * so share one resource entry, and a value does not always match its constant's name.
 */
namespace PeldeRel.Migration.Wizard.Interface {
    /// <summary>
    /// Provides the resource keys.
    /// </summary>
    public static class ResourceKeys {
        /// <summary>
        /// Text key for ButtonBackToOverviewText
        /// </summary>
        public const string ButtonBackToOverviewText = "ButtonBackToOverviewText";

        /// <summary>
        /// Text key for ButtonPreviousPageText
        /// </summary>
        public const string ButtonPreviousPageText = "ButtonPreviousPageText";

        /// <summary>
        /// Text key for ButtonNextPageMoveOnText
        /// </summary>
        public const string ButtonNextPageMoveOnText = "ButtonNextPageMoveOnText";

        /// <summary>
        /// Text key for ButtonNextPageLaterText
        /// </summary>
        public const string ButtonNextPageLaterText = "ButtonNextPageLaterText";

        /// <summary>
        /// Text key for ButtonStartMigrationText
        /// </summary>
        public const string ButtonStartMigrationText = "ButtonStartMigrationText";

        /// <summary>
        /// Text key for ButtonStartPlannedMigrationText
        /// </summary>
        public const string ButtonStartPlannedMigrationText = "ButtonStartPlannedMigrationText";

        /// <summary>
        /// Text key for ButtonPausePlannedMigrationText
        /// </summary>
        public const string ButtonPausePlannedMigrationText = "ButtonPausePlannedMigrationText";

        /// <summary>
        /// Text key for ButtonPauseMigrationText
        /// </summary>
        public const string ButtonPauseMigrationText = "ButtonPauseMigrationText";

        /// <summary>
        /// Text key for ButtonPauseMigrationRequestedText
        /// </summary>
        public const string ButtonPauseMigrationRequestedText = "ButtonPauseMigrationRequestedText";

        /// <summary>
        /// Text key for ButtonContinueMigrationText
        /// </summary>
        public const string ButtonContinueMigrationText = "ButtonContinueMigrationText";

        /// <summary>
        /// Text key for ButtonContinuePlannedMigrationText
        /// </summary>
        public const string ButtonContinuePlannedMigrationText = "ButtonContinuePlannedMigrationText";

        /// <summary>
        /// Text key for ButtonChangeTimeConfigurationText
        /// </summary>
        public const string ButtonChangeTimeConfigurationText = "ButtonChangeTimeConfigurationText";

        /// <summary>
        /// Text key for ButtonDiscardTimeConfigurationChangesText
        /// </summary>
        public const string ButtonDiscardTimeConfigurationChangesText = "ButtonDiscardTimeConfigurationChangesText";

        /// <summary>
        /// Text key for ButtonCloseApplicationText
        /// </summary>
        public const string ButtonCloseApplicationText = "ButtonCloseApplicationText";

        /// <summary>
        /// Text key for UserLabel
        /// </summary>
        public const string UserLabel = "UserLabel";

        /// <summary>
        /// Text key for DataPathLabel
        /// </summary>
        public const string DataPathLabel = "DataPathLabel";

        /// <summary>
        /// Text key for ExportPathLabel
        /// </summary>
        public const string ExportPathLabel = "ExportPathLabel";

        /// <summary>
        /// Text key for ButtonOpenMigrationStateText
        /// </summary>
        public const string ButtonOpenMigrationStateText = "ButtonOpenMigrationStateText";

        /// <summary>
        /// Text key for ButtonResetExportText
        /// </summary>
        public const string ButtonResetExportText = "ButtonResetExportText";

        /// <summary>
        /// Text for the waiting dialog while opening the migration
        /// </summary>
        public const string WaitDialogText = "WaitDialogText";

        /// <summary>
        /// Text for the waiting dialog while resetting the export
        /// </summary>
        public const string WaitDialogTextResetExport = "WaitDialogTextResetExport";

        /// <summary>
        /// Provides the resource keys for the acl document list view.
        /// </summary>
        public static class AclDocumentListView {
            /// <summary>
            /// Text key for TitleText
            /// </summary>
            public const string TitleText = "AclListViewTitleText";

            /// <summary>
            /// Text key for TitleWhenBrvIsDisabledText
            /// </summary>
            public const string TitleWhenBrvIsDisabledText = "AclDocumentListViewTitleWhenBrvIsDisabledText";

            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "AclDocumentListViewCaptionText";

            /// <summary>
            /// Text key for CaptionWhenBrvIsDisabledText
            /// </summary>
            public const string CaptionWhenBrvIsDisabledText = "AclDocumentListViewCaptionWhenBrvIsDisabledText";

            /// <summary>
            /// The text key for the top hint.
            /// </summary>
            public const string TopHintText = "AclDocumentListViewTopHintText";

            /// <summary>
            /// The text key for the top hint.
            /// </summary>
            public const string TopHintWhenBrvIsDisabledText =
                "AclDocumentListViewTopHintWhenBrvIsDisabledText";

            /// <summary>
            /// The text key for the instruction.
            /// </summary>
            public const string InstructionBottomText = "AclDocumentListViewInstructionBottomText";

            /// <summary>
            /// The text key for the instruction.
            /// </summary>
            public const string InstructionWhenBrvIsDisabledText =
                "AclDocumentListViewInstructionWhenBrvIsDisabledText";

            /// <summary>
            /// The text key for the InstructionBottomButton1.
            /// </summary>
            public const string InstructionBottomButton1Text =
                "AclDocumentListViewInstructionBottomButton1Text";

            /// <summary>
            /// The text key for the InstructionBottomButton2.
            /// </summary>
            public const string InstructionBottomButton2Text =
                "AclDocumentListViewInstructionBottomButton2Text";

            /// <summary>
            /// The text key for the acl domain column.
            /// </summary>
            public const string ColumnSecurityAreaText = "AclDocumentListViewColumnSecurityAreaText";

            /// <summary>
            /// The text key for the SecurityArea column.
            /// </summary>
            public const string ColumnSecurityAreaWhenBrsIsDisabledText =
                "AclDocumentListViewColumnSecurityAreaWhenBrsIsDisabledText";

            /// <summary>
            /// The text key for the acl column.
            /// </summary>
            public const string ColumnAclText = "AclDocumentListViewColumnAclText";

            /// <summary>
            /// The text key for the description column.
            /// </summary>
            public const string ColumnDescriptionText = "AclDocumentListViewColumnDescriptionText";

            /// <summary>
            /// The text key for the member column.
            /// </summary>
            public const string ColumnAclMemberText = "AclDocumentListViewColumnAclMemberText";

            /// <summary>
            /// The text key for the rights column.
            /// </summary>
            public const string ColumnAclRightsText = "AclDocumentListViewColumnAclRightsText";
        }

        /// <summary>
        /// Provides the resource keys for the acl list view.
        /// </summary>
        public static class AclListView {
            /// <summary>
            /// The text key for the InstructionBottomButton1.
            /// </summary>
            public const string InstructionButton1Text = "AclListViewInstructionButton1Text";

            /// <summary>
            /// The text key for the InstructionBottomButton2.
            /// </summary>
            public const string InstructionButton2Text = "AclListViewInstructionButton2Text";

            /// <summary>
            /// The text key for the name column.
            /// </summary>
            public const string ColumnNameText = "AclListViewColumnNameText";

            /// <summary>
            /// The text key for the description column.
            /// </summary>
            public const string ColumnDescriptionText = "AclListViewColumnDescriptionText";

            /// <summary>
            /// The text key for the rights column.
            /// </summary>
            public const string ColumnRightsText = "AclListViewColumnRightsText";

            /// <summary>
            /// The text key for the domain column.
            /// </summary>
            public const string ColumnDomainText = "AclListViewColumnDomainText";

            /// <summary>
            /// The text key for the acl member column.
            /// </summary>
            public const string ColumnAclMemberText = "AclListViewColumnMemberText";

            /// <summary>
            /// The text key for the assignment column.
            /// </summary>
            public const string ColumnAssignmentText = "AclListViewColumnAssignmentText";

            /// <summary>
            /// Provides the resource keys for the Arp acl list view.
            /// </summary>
            public static class Arp {
                /// <summary>
                /// Carries the same string as Client.TitleText and AclDocumentListView.TitleText,
                /// so one resource entry supplies the title for all three views, and editing that
                /// entry changes every one of them at once. Giving the Arp view its own title means
                /// assigning a new, distinct value here and adding a matching resource entry, not
                /// editing the shared one. Unlike the other Arp keys, this value has no Arp part,
                /// which is why it can be shared.
                /// </summary>
                public const string TitleText = "AclListViewTitleText";

                /// <summary>
                /// Caption key for the Arp variant of the access list view, distinct from
                /// Client.CaptionText, so the two variants share a title but show different
                /// captions. The value begins with the outer class's AclListView prefix followed by
                /// Arp, which keeps it apart from the Client strings in the same resource store; a
                /// lookup has to use this exact string, not the constant's name, because the value
                /// and the name differ.
                /// </summary>
                public const string CaptionText = "AclListViewArpCaptionText";

                /// <summary>
                /// Instruction key for the Arp variant; it sits beside
                /// InstructionWhenBrvIsDisabledText, and the two are separate entries for the same
                /// slot, so both need texts in every resource store. This class only supplies the
                /// keys; the choice between them is made by whichever code reads them. The Client
                /// variant has the same pair under its own strings, so changing the Arp instruction
                /// leaves the Client instruction untouched.
                /// </summary>
                public const string InstructionText = "AclListViewArpInstructionText";

                /// <summary>
                /// Alternative instruction key for the Arp variant when Brv is disabled, kept as a
                /// separate resource entry from InstructionText so each case can carry its own
                /// wording. The value is one string literal split over two lines only for width; no
                /// concatenation takes place, and the compiler still treats it as a single
                /// constant. The Client class holds the matching key under a Client-prefixed
                /// string.
                /// </summary>
                public const string InstructionWhenBrvIsDisabledText =
                    "AclListViewArpInstructionWhenBrvIsDisabledText";
            }

            /// <summary>
            /// Provides the resource keys for the client acl list view.
            /// </summary>
            public static class Client {
                /// <summary>
                /// Same string as Arp.TitleText and AclDocumentListView.TitleText, so the Client
                /// view's title comes from the very resource entry the other two use. A change to
                /// that entry's text therefore shows in all three; to separate the Client title,
                /// this constant would need its own value and resource entry. Caption and
                /// instruction keys in this class, by contrast, are already distinct from the Arp
                /// ones.
                /// </summary>
                public const string TitleText = "AclListViewTitleText";

                /// <summary>
                /// Caption key for the Client variant of the access list view, distinct from the
                /// Arp caption even though both variants share one title. The value joins the
                /// AclListView prefix, the word Client and the constant's name, so a search of the
                /// resource store for this string finds only the Client entry and never the Arp
                /// one.
                /// </summary>
                public const string CaptionText = "AclListViewClientCaptionText";

                /// <summary>
                /// Instruction key for the Client variant, paired with
                /// InstructionWhenBrvIsDisabledText below as two separate entries for the same
                /// slot; both need a text in every resource store. The selection between the two is
                /// not made in this class, which only names the keys. The value is distinct from
                /// the Arp instruction, so the two variants can be worded independently.
                /// </summary>
                public const string InstructionText = "AclListViewClientInstructionText";

                /// <summary>
                /// Client-side alternative instruction for when Brv is disabled, stored under its
                /// own resource entry so it can differ from both InstructionText and the Arp
                /// counterpart. The literal is split across lines only for width and is still one
                /// compile-time constant; callers in other assemblies hold a copy of this value and
                /// must be rebuilt if it changes.
                /// </summary>
                public const string InstructionWhenBrvIsDisabledText =
                    "AclListViewClientInstructionWhenBrvIsDisabledText";
            }
        }

        /// <summary>
        /// Provides the resource keys for the PeldeRelGroups.
        /// </summary>
        public static class ActivatePeldeRelGroupView {
            /// <summary>
            /// Text key for WindowTitleText.
            /// </summary>
            public const string WindowTitleText = "ActivateDmsGroupWindowTitle";

            /// <summary>
            /// Text key for IgnoreButtonText.
            /// </summary>
            public const string IgnoreButtonText = "ActivateDmsGroupIgnoreButtonText";

            /// <summary>
            /// Text key for IncludeButtonText.
            /// </summary>
            public const string IncludeButtonText = "ActivateDmsGroupIncludeButtonText";

            /// <summary>
            /// Text key for HeadlineErrorText
            /// </summary>
            public const string HeadlineErrorText = "ActivateDmsGroupHeadlineErrorText";

            /// <summary>
            /// Text key for HeadlineSuccessText
            /// </summary>
            public const string HeadlineSuccessText = "ActivateDmsGroupHeadlineSuccessText";

            /// <summary>
            /// Text key for HeadlineIgnoredText
            /// </summary>
            public const string HeadlineIgnoredText = "ActivateDmsGroupHeadlineIgnoredText";

            /// <summary>
            /// Text key for HeadlineManualText
            /// </summary>
            public const string HeadlineManualText = "ActivateDmsGroupHeadlineManualText";

            /// <summary>
            /// Text key for InstructionErrorText
            /// </summary>
            public const string InstructionErrorText = "ActivateDmsGroupInstructionErrorText";

            /// <summary>
            /// Text key for InstructionSuccessText
            /// </summary>
            public const string InstructionSuccessText = "ActivateDmsGroupInstructionSuccessText";

            /// <summary>
            /// Text key for InstructionIgnoredText
            /// </summary>
            public const string InstructionIgnoredText = "ActivateDmsGroupInstructionIgnoredText";

            /// <summary>
            /// Text key for InstructionManualText
            /// </summary>
            public const string InstructionManualText = "ActivateDmsGroupInstructionManualText";
        }

        /// <summary>
        /// Provides the resource keys for the Activate TORDEREL DMS view.
        /// </summary>
        public static class ActivatePeldeRelView {
            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "ActivateDmsViewCaptionText";

            /// <summary>
            /// Text key for HintAboveHeadlineDeltaMigrationSuccessfulText
            /// </summary>
            public const string HintAboveHeadlineDeltaMigrationSuccessfulText =
                "ActivateDmsHintAboveHeadlineDeltaMigrationSuccessfulText";

            /// <summary>
            /// Text key for ActivateDmsTabText
            /// </summary>
            public const string ActivateDmsTabText = "ActivateDmsTabText";

            /// <summary>
            /// Text key for HeadlineText
            /// </summary>
            public const string HeadlineText = "ActivateDmsHeadlineText";

            /// <summary>
            /// Text key for CheckIfActivationIsPossibleHeadlineText
            /// </summary>
            public const string CheckIfActivationIsPossibleHeadlineText =
                "ActivateDmsCheckIfActivationIsPossibleHeadlineText";

            /// <summary>
            /// Text key for CheckIfActivationIsPossibleDurationHintText
            /// </summary>
            public const string CheckIfActivationIsPossibleDurationHintText =
                "ActivateDmsCheckIfActivationIsPossibleDurationHintText";

            /// <summary>
            /// Text key for MachineOverviewHintText
            /// </summary>
            public const string MachineOverviewHintText = "ActivateDmsMachineOverviewHintText";

            /// <summary>
            /// Text key for OpenGroupListButtonText
            /// </summary>
            public const string OpenGroupListButtonText = "ActivateDmsOpenGroupListButtonText";

            /// <summary>
            /// Text key for WaitingStateSingleText.
            /// </summary>
            public const string WaitingStateSingleText = "ActivateDmsWaitingStateSingleText";

            /// <summary>
            /// Text key for WaitingStateMultipleText.
            /// </summary>
            public const string WaitingStateMultipleText = "ActivateDmsWaitingStateMultipleText";

            /// <summary>
            /// Text key for ManualStateSingleText.
            /// </summary>
            public const string ManualStateSingleText = "ActivateDmsManualStateSingleText";

            /// <summary>
            /// Text key for ManualStateMultipleText.
            /// </summary>
            public const string ManualStateMultipleText = "ActivateDmsManualStateMultipleText";

            /// <summary>
            /// Text key for ErrorStateSingleText.
            /// </summary>
            public const string ErrorStateSingleText = "ActivateDmsErrorStateSingleText";

            /// <summary>
            /// Text key for ErrorStateMultipleText.
            /// </summary>
            public const string ErrorStateMultipleText = "ActivateDmsErrorStateMultipleText";

            /// <summary>
            /// Text key for SuccessStateSingleText.
            /// </summary>
            public const string SuccessStateSingleText = "ActivateDmsSuccessStateSingleText";

            /// <summary>
            /// Text key for SuccessStateMultipleText.
            /// </summary>
            public const string SuccessStateMultipleText = "ActivateDmsSuccessStateMultipleText";

            /// <summary>
            /// Text key for IgnoreStateSingleText.
            /// </summary>
            public const string IgnoreStateSingleText = "ActivateDmsIgnoreStateSingleText";

            /// <summary>
            /// Text key for IgnoreStateMultipleText.
            /// </summary>
            public const string IgnoreStateMultipleText = "ActivateDmsIgnoreStateMultipleText";

            /// <summary>
            /// The text key for the check if the TORDEREL DMS is active
            /// </summary>
            public const string IsPeldeRelActivated = "IsPeldeRelActivatedText";
        }

        /// <summary>
        /// Provides the resource keys for DmsClassic user ListView.
        /// </summary>
        public static class ActiveDmsClassicUsersView {
            /// <summary>
            /// Text key for WindowTitleText.
            /// </summary>
            public const string WindowTitleText = "ActiveDmsClassicUsersViewWindowTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "ActiveDmsClassicUsersViewCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "ActiveDmsClassicUsersViewTopHintText";

            /// <summary>
            /// Text key for InstructionText.
            /// </summary>
            public const string InstructionText = "ActiveDmsClassicUsersViewInstructionText";

            /// <summary>
            /// Text key for ColumnUserNameText.
            /// </summary>
            public const string ColumnUserNameText = "ActiveDmsClassicUsersViewColumnUserNameText";

            /// <summary>
            /// Text key for ColumnFullUserNameText.
            /// </summary>
            public const string ColumnFullUserNameText = "ActiveDmsClassicUsersViewColumnFullUserNameText";

            /// <summary>
            /// Text key for ColumnSystemText.
            /// </summary>
            public const string ColumnSystemText = "ActiveDmsClassicUsersViewColumnSystemText";
        }

        /// <summary>
        /// Provides the resource keys for 'after activation of torderel dms' view.
        /// </summary>
        public static class AfterActivationPeldeRelView {
            /// <summary>
            /// Text key for HeadlineText.
            /// </summary>
            public const string HeadlineText = "AfterActivationPeldeRelViewHeadlineText";

            /// <summary>
            /// Text key for DescriptionText.
            /// </summary>
            public const string DescriptionText = "AfterActivationPeldeRelViewDescriptionText";

            /// <summary>
            /// Text key for ButtonText.
            /// </summary>
            public const string ButtonText = "AfterActivationPeldeRelViewButtonText";
        }

        /// <summary>
        /// Provides the resource keys for 'before activation of torderel dms' view.
        /// </summary>
        public static class BeforeActivationPeldeRelView {
            /// <summary>
            /// Text key for HeadlineText.
            /// </summary>
            public const string HeadlineText = "BeforeActivationPeldeRelViewHeadlineText";

            /// <summary>
            /// Text key for DescriptionText.
            /// </summary>
            public const string DescriptionText = "BeforeActivationPeldeRelViewDescriptionText";

            /// <summary>
            /// Text key for ButtonText.
            /// </summary>
            public const string ButtonText = "BeforeActivationPeldeRelViewButtonText";
        }

        /// <summary>
        /// Provides the resource keys for the changed index.
        /// </summary>
        public static class ChangedIndexDetails {
            /// <summary>
            /// Text key for TitleText
            /// </summary>
            public const string TitleText = "ChangedIndexDetailsTitleText";

            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "ChangedIndexDetailsCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "ChangedIndexDetailsTopHintText";
        }

        /// <summary>
        /// Provides the resource keys for the changed structure.
        /// </summary>
        public static class ChangedStructureDetails {
            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "ChangedStructureDetailsCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "ChangedStructureDetailsTopHintText";
        }

        /// <summary>
        /// Provides the resource keys for the 'check migrationsummary' view.
        /// </summary>
        public static class CheckMigrationSummaryView {
            /// <summary>
            /// Text key for WindowTitleText.
            /// </summary>
            public const string WindowTitleText = "CheckMigrationSummaryViewWindowTitleText";

            /// <summary>
            /// Text key for HeadlineText.
            /// </summary>
            public const string HeadlineText = "CheckMigrationSummaryViewHeadlineText";

            /// <summary>
            /// Text key for HeadlineSummaryText.
            /// </summary>
            public const string HeadlineSummaryText = "CheckMigrationSummaryViewHeadlineSummaryText";

            /// <summary>
            /// Text key for DocumentCountDmsClassicText.
            /// </summary>
            public const string DocumentCountDmsClassicText = "CheckMigrationSummaryViewDocumentCountDmsClassicText";

            /// <summary>
            /// Text key for DocumentCountDmsText.
            /// </summary>
            public const string DocumentCountDmsText = "CheckMigrationSummaryViewDocumentCountDmsText";

            /// <summary>
            /// Text key for DocumentCountExcludedText.
            /// </summary>
            public const string DocumentCountExcludedText = "CheckMigrationSummaryViewDocumentCountExcludedText";

            /// <summary>
            /// Text key for DocumentCountMissingText.
            /// </summary>
            public const string DocumentCountMissingText = "CheckMigrationSummaryViewDocumentCountMissingText";

            /// <summary>
            /// Text key for InstructionErrorText.
            /// </summary>
            public const string InstructionErrorText = "CheckMigrationSummaryViewInstructionErrorText";

            /// <summary>
            /// Text key for GetHelpText.
            /// </summary>
            public const string GetHelpText = "CheckMigrationSummaryViewGetHelpText";
        }

        /// <summary>
        /// Provides the resource keys for the Configure View.
        /// </summary>
        public static class ConfigureMigrationView {
            /// <summary>
            /// Text key for CaptionDurationDocuments.
            /// </summary>
            public const string CaptionDurationDocuments = "ConfigureMigrationDurationViewCaption";
            /// <summary>
            /// Key for the documents-count caption of the configure view. Its value carries the
            /// ConfigureMigrationView prefix, while CaptionDurationDocuments just above uses a
            /// differently ordered ConfigureMigrationDurationViewCaption, so keys in this class do
            /// not follow a single naming scheme and each must be looked up by its exact string.
            /// Unlike most keys here, the value has no Text suffix.
            /// </summary>
            public const string CaptionDocumentsCount = "ConfigureMigrationViewCaptionDocumentsCount";

            /// <summary>
            /// Text key for CaptionMigrationProcedureText.
            /// </summary>
            public const string CaptionMigrationProcedureText = "ConfigureMigrationCaptionMigrationProcedureText";

            /// <summary>
            /// Text key for WorkDuringMigrationText.
            /// </summary>
            public const string WorkDuringMigrationText = "ConfigureWorkDuringMigrationText";

            /// <summary>
            /// Text key for NoConfigurationDuringMigrationText.
            /// </summary>
            public const string NoConfigurationDuringMigrationText =
                "ConfigureMigrationViewNoConfigurationDuringMigrationText";

            /// <summary>
            /// Text key for ConfirmationText.
            /// </summary>
            public const string ConfirmationText = "ConfigureMigrationConfirmationText";

            /// <summary>
            /// Text key for InfoWindowsServicesText.
            /// </summary>
            public const string InfoWindowsServicesText = "ConfigureMigrationInfoWindowsServicesText";

            /// <summary>
            /// Text key for MigrationDocumentsText.
            /// </summary>
            public const string MigrationDocumentsText = "ConfigureMigrationViewCountToMigrationDocuments";

            /// <summary>
            /// Text key for DocumentsMigrationDurationText.
            /// </summary>
            public const string DocumentsMigrationDurationText = "ConfigureDocumentsMigrationDurationText";

            /// <summary>
            /// Text key for DocumentsMigrationDurationWithBreaksText.
            /// </summary>
            public const string DocumentsMigrationDurationWithBreaksText =
                "DocumentsMigrationDurationWithBreaksText";

            /// <summary>
            /// Text key for MigrationTimesCaptionText.
            /// </summary>
            public const string MigrationTimesCaptionText = "ConfigureMigrationTimesCaptionText";

            /// <summary>
            /// Text key for MigrationNonStopRadioButtonText.
            /// </summary>
            public const string MigrationNonStopRadioButtonText = "ConfigureMigrationNonStopRadioButtonText";

            /// <summary>
            /// Text key for WarningNightlyBackupText.
            /// </summary>
            public const string WarningNightlyBackupText = "ConfigureWarningNightlyBackupText";

            /// <summary>
            /// Text key for WarningInactivityText.
            /// </summary>
            public const string WarningInactivityText = "ConfigureMigrationViewWarningInactivityText";

            /// <summary>
            /// Text key for MigrationWithInterruptionsRadioButtonText.
            /// </summary>
            public const string MigrationWithInterruptionsRadioButtonText =
                "ConfigureMigrationWithInterruptionsText";

            /// <summary>
            /// Text key for DefineMigrationTimesText.
            /// </summary>
            public const string DefineMigrationTimesText = "ConfigureDefineMigrationTimesText";

            /// <summary>
            /// Text key for InfoCoreServerText.
            /// </summary>
            public const string InfoCoreServerText = "ConfigureMigrationViewInfoCoreServerText";
        }

        /// <summary>
        /// Provides the resource keys for the 'TORDEREL DMS Activation failed' view.
        /// </summary>
        public static class PeldeRelActivationFailedView {
            /// <summary>
            /// Text key for HeadlineText.
            /// </summary>
            public const string HeadlineText = "PeldeRelActivationFailedViewHeadlineText";
        }

        /// <summary>
        /// Provides the resource keys for the Defect Medias list view.
        /// </summary>
        public static class DefectMediasListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "DefectMediasListViewTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "DefectMediasListViewCaptionText";

            /// <summary>
            /// Text key for top hint.
            /// </summary>
            public const string TopHintText = "DefectMediasListViewTopHintText";

            /// <summary>
            /// Text key for Name column.
            /// </summary>
            public const string ColumnNameText = "DefectMediasListViewColumnNameText";
        }

        /// <summary>
        /// Provides the resource keys for the DeltaMigrationErrorQuestionDialog.
        /// </summary>
        public static class DeltaMigrationErrorQuestionDialog {
            /// <summary>
            /// Text key for WindowTitleText
            /// </summary>
            public const string WindowTitleText = "DeltaMigrationErrorQuestionDialogWindowTitleText";

            /// <summary>
            /// Text key for HeadlineText
            /// </summary>
            public const string HeadlineText = "DeltaMigrationErrorQuestionDialogHeadlineText";

            /// <summary>
            /// Text key for TopHintText
            /// </summary>
            public const string TopHintText = "DeltaMigrationErrorQuestionDialogTopHintText";

            /// <summary>
            /// Text key for QuestionText
            /// </summary>
            public const string QuestionText = "DeltaMigrationErrorQuestionDialogQuestionText";

            /// <summary>
            /// Text key for ButtonShowMigrationStateText
            /// </summary>
            public const string ButtonShowMigrationStateText =
                "DeltaMigrationErrorQuestionDialogButtonShowMigrationStateText";

            /// <summary>
            /// Text key for ButtonStayAtActivationText
            /// </summary>
            public const string ButtonStayAtActivationText =
                "DeltaMigrationErrorQuestionDialogButtonStayAtActivationText";
        }

        /// <summary>
        /// Provides the resource keys for the DeltaMigrationView.
        /// </summary>
        public static class DeltaMigrationView {
            /// <summary>
            /// Text key for WindowTitleText
            /// </summary>
            public const string WindowTitleText = "DeltaMigrationViewWindowTitleText";

            /// <summary>
            /// Text key for HeadLineText
            /// </summary>
            public const string HeadLineText = "DeltaMigrationViewHeadLineText";

            /// <summary>
            /// Text key for TopHintText
            /// </summary>
            public const string TopHintText = "DeltaMigrationViewTopHintText";

            /// <summary>
            /// Text key for WarningText
            /// </summary>
            public const string WarningText = "DeltaMigrationViewWarningText";

            /// <summary>
            /// Text key for DeltaMigrationQuestionText
            /// </summary>
            public const string DeltaMigrationQuestionText = "DeltaMigrationViewDeltaMigrationQuestionText";
        }

        /// <summary>
        /// Provides the resource keys for the Dms classic groups view.
        /// </summary>
        public static class DmsClassicGroupsView {
            /// <summary>
            /// Title key for the classic groups view. Unlike the list views whose titles share
            /// AclListViewTitleText or PostMigrationWorkListMicropartTitleText, this value is used
            /// by no other constant in the class tree, so editing its resource entry affects only
            /// this view.
            /// </summary>
            public const string TitleText = "DmsClassicGroupsViewTitleText";

            /// <summary>
            /// Caption key for the classic groups view; its value follows the usual pattern of the
            /// view prefix followed by the constant's name, so the resource entry can be found by
            /// searching for either the name or the value.
            /// </summary>
            public const string CaptionText = "DmsClassicGroupsViewCaptionText";

            /// <summary>
            /// Here the constant is named InstructionBottomText but its value ends in TopHintText,
            /// so the resource entry it loads is the one named DmsClassicGroupsViewTopHintText.
            /// Anyone editing the text must search the resource store for that value, not for the
            /// constant's name. No other constant in this class uses that string, so the entry is
            /// not shared.
            /// </summary>
            public const string InstructionBottomText = "DmsClassicGroupsViewTopHintText";

            /// <summary>
            /// First of the column header keys for the classic groups view; these keys drop the
            /// Text suffix in both name and value, unlike the column keys of the other list views,
            /// so a search for a ColumnGroupText entry finds nothing and the exact string above
            /// must be used.
            /// </summary>
            public const string ColumnGroup = "DmsClassicGroupsViewColumnGroup";

            /// <summary>
            /// Column header key for the display name column of the classic groups view, named
            /// without the Text suffix like its sibling column keys; the value is the view prefix
            /// joined with the constant's name.
            /// </summary>
            public const string ColumnDisplayName = "DmsClassicGroupsViewColumnDisplayName";

            /// <summary>
            /// Column header key for the full name column of the classic groups view; it sits
            /// beside ColumnDisplayName as a separate entry, so the two columns can carry different
            /// headings.
            /// </summary>
            public const string ColumnFullName = "DmsClassicGroupsViewColumnFullName";

            /// <summary>
            /// Column header key for the member type column, the last of the four column keys in
            /// this class, all of which follow the same prefix-plus-name value with no Text suffix.
            /// </summary>
            public const string ColumnMemberType = "DmsClassicGroupsViewColumnMemberType";
        }

        /// <summary>
        /// Provides the resource keys for the DMS Classic query list view.
        /// </summary>
        public static class DmsClassicQueryListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "DmsClassicQueryListViewCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "DmsClassicQueryListViewTopHintText";

            /// <summary>
            /// Text key for ColumnFilternameText.
            /// </summary>
            public const string ColumnFilternameText = "DmsClassicQueryListViewColumnFilternameText";

            /// <summary>
            /// Text key for ColumnFeldText.
            /// </summary>
            public const string ColumnFeldText = "DmsClassicQueryListViewColumnFeldText";

            /// <summary>
            /// Text key for ColumnOperatorText.
            /// </summary>
            public const string ColumnOperatorText = "DmsClassicQueryListViewColumnOperatorText";

            /// <summary>
            /// Text key for ColumnWertText.
            /// </summary>
            public const string ColumnWertText = "DmsClassicQueryListViewColumnWertText";
        }

        /// <summary>
        /// Provides the resource keys for the Documents with overlength Bemerkung list view.
        /// </summary>
        public static class DocumentsWithShortenBemerkungListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "DocumentsWithShortenBemerkungListViewCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "DocumentsWithShortenBemerkungListViewTopHintText";

            /// <summary>
            /// Text key for ColumnDocumentIdClassicText.
            /// </summary>
            public const string ColumnDocumentIdClassicText =
                "DocumentsWithShortenBemerkungListViewColumnDocumentIdClassicText";

            /// <summary>
            /// Text key for ColumnSubjectText.
            /// </summary>
            public const string ColumnSubjectText = "DocumentsWithShortenBemerkungListViewColumnSubjectText";

            /// <summary>
            /// Text key for ColumnClientNrText.
            /// </summary>
            public const string ColumnClientNrText = "DocumentsWithShortenBemerkungListViewColumnClientNrText";

            /// <summary>
            /// Text key for ColumnClientNameText.
            /// </summary>
            public const string ColumnClientNameText =
                "DocumentsWithShortenBemerkungListViewColumnClientNameText";
        }

        /// <summary>
        /// Provides the resource keys for the Documents with overlength Notes list view.
        /// </summary>
        public static class DocumentsWithShortenNotesListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "DocumentsWithShortenNotesListViewCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "DocumentsWithShortenNotesListViewTopHintText";

            /// <summary>
            /// Text key for ColumnDocumentIdClassicText.
            /// </summary>
            public const string ColumnDocumentIdClassicText =
                "DocumentsWithShortenNotesListViewColumnDocumentIdClassicText";

            /// <summary>
            /// Text key for ColumnSubjectText.
            /// </summary>
            public const string ColumnSubjectText = "DocumentsWithShortenNotesListViewColumnSubjectText";

            /// <summary>
            /// Text key for ColumnClientNrText.
            /// </summary>
            public const string ColumnClientNrText = "DocumentsWithShortenNotesListViewColumnClientNrText";

            /// <summary>
            /// Text key for ColumnClientNameText.
            /// </summary>
            public const string ColumnClientNameText =
                "DocumentsWithShortenNotesListViewColumnClientNameText";
        }

        /// <summary>
        /// Provides the resource keys for the 'error details' view.
        /// </summary>
        public static class ErrorDetailsView {
            /// <summary>
            /// Text key for TitleTextWhileMigration
            /// </summary>
            public const string TitleTextWhileMigration = "ErrorDetailsViewTitleTextWhileMigration";

            /// <summary>
            /// Text key for TitleTextAfterMigration
            /// </summary>
            public const string TitleTextAfterMigration = "ErrorDetailsViewTitleTextAfterMigration";

            /// <summary>
            /// Text key for DocumentsToMigrateText
            /// </summary>
            public const string DocumentsToMigrateText = "ErrorDetailsViewDocumentsToMigrateText";

            /// <summary>
            /// Text key for DocumentsExcludedFromMigrationText
            /// </summary>
            public const string DocumentsExcludedFromMigrationText =
                "ErrorDetailsViewDocumentsExcludedFromMigrationText";

            /// <summary>
            /// Text key for EstimatedTimeText
            /// </summary>
            public const string EstimatedTimeText = "ErrorDetailsViewEstimatedTimeText";

            /// <summary>
            /// Text key for RestartMigrationButtonText
            /// </summary>
            public const string RestartMigrationButtonText = "ErrorDetailsViewRestartMigrationButtonText";

            /// <summary>
            /// Text key for NoMigrationFailedDocumentsText
            /// </summary>
            public const string NoMigrationFailedDocumentsText = "ErrorDetailsViewNoMigrationFailedDocumentsText";

            /// <summary>
            /// Text key for ErrorItemDetailsSelectedActionsText
            /// </summary>
            public const string ErrorItemDetailsSelectedActionsText =
                "ErrorDetailsViewErrorItemDetailsSelectedActionsText";

            /// <summary>
            /// Text key for ChooseActionButtonText
            /// </summary>
            public const string ChooseActionButtonText = "ErrorDetailsViewChooseActionButtonText";

            /// <summary>
            /// Text key for OpenOverviewButtonText
            /// </summary>
            public const string OpenOverviewButtonText = "ErrorDetailsViewOpenOverviewButtonText";

            /// <summary>
            /// Text key for ColumnDocumentIdText
            /// </summary>
            public const string ColumnDocumentIdText = "ErrorDetailsViewColumnDocumentIdText";

            /// <summary>
            /// Text key for ColumnClientIdText
            /// </summary>
            public const string ColumnClientIdText = "ErrorDetailsViewColumnClientIdText";

            /// <summary>
            /// Text key for ColumnClientNameText
            /// </summary>
            public const string ColumnClientNameText = "ErrorDetailsViewColumnClientNameText";

            /// <summary>
            /// Text key for ColumnAreaText
            /// </summary>
            public const string ColumnAreaText = "ErrorDetailsViewColumnAreaText";

            /// <summary>
            /// Text key for ColumnSubjectText
            /// </summary>
            public const string ColumnSubjectText = "ErrorDetailsViewColumnSubjectText";

            /// <summary>
            /// Text key for ColumnReasonText
            /// </summary>
            public const string ColumnReasonText = "ErrorDetailsViewColumnReasonText";

            /// <summary>
            /// Text key for ColumnCommentText
            /// </summary>
            public const string ColumnCommentText = "ErrorDetailsViewColumnCommentText";

            /// <summary>
            /// Text key for ColumnArchiveText
            /// </summary>
            public const string ColumnArchiveText = "ErrorDetailsViewColumnArchiveText";

            /// <summary>
            /// Text key for ArchiveInvoiceText
            /// </summary>
            public const string ArchiveInvoiceText = "ErrorDetailsViewArchiveInvoiceText";

            /// <summary>
            /// Text key for ArchiveDocumentText
            /// </summary>
            public const string ArchiveDocumentText = "ErrorDetailsViewArchiveDocumentText";

            /// <summary>
            /// Text key for IncludeDocumentInMigrationText
            /// </summary>
            public const string IncludeDocumentInMigrationText = "ErrorDetailsViewIncludeDocumentInMigrationText";

            /// <summary>
            /// Text key for NoActionSelectedText
            /// </summary>
            public const string NoActionSelectedText = "ErrorDetailsViewNoActionSelectedText";

            /// <summary>
            /// Text key for ExcludeDocumentFromMigrationText
            /// </summary>
            public const string ExcludeDocumentFromMigrationText = "ErrorDetailsViewExcludeDocumentFromMigrationText";

            /// <summary>
            /// Text key for MigrateDocumentsWithBlackmarkerText
            /// </summary>
            public const string MigrateDocumentsWithBlackmarkerText = "MigrateDocumentsWithBlackmarkerText";

            /// <summary>
            /// Text key for MigrateWithoutRetrieveText
            /// </summary>
            public const string MigrateWithoutRetrieveText = "ErrorDetailsViewMigrateWithoutRetrieveText";

            /// <summary>
            /// Text key for MigrateOnlyCurrentRevisionText
            /// </summary>
            public const string MigrateOnlyCurrentRevisionText = "ErrorDetailsViewMigrateOnlyCurrentRevisionText";

            /// <summary>
            /// Provides the resource keys for the 'change comment' view.
            /// </summary>
            public static class ChangeComment {
                /// <summary>
                /// Text key for OrdnerText
                /// </summary>
                public const string OrdnerText = "ErrorDetailsChangeCommentOrdnerText";

                /// <summary>
                /// Text key for RegisterText
                /// </summary>
                public const string RegisterText = "ErrorDetailsChangeCommentRegisterText";
            }

            /// <summary>
            /// Provides the resource keys for the 'change reasons' view.
            /// </summary>
            public static class ChangeReasons {
                /// <summary>
                /// Text key for StrukturElementNichtExportiertText
                /// </summary>
                public const string StrukturElementNichtExportiertText =
                    "ErrorDetailsChangeReasonsStrukturElementNichtExportiertText";

                /// <summary>
                /// Text key for RevisionNichtUebernommenText
                /// </summary>
                public const string RevisionNichtUebernommenText =
                    "ErrorDetailsChangeReasonsRevisionNichtUebernommenText";

                /// <summary>
                /// Text key for ArpNichtUebernommenText
                /// </summary>
                public const string ArpNichtUebernommenText = "ErrorDetailsChangeReasonsArpNichtUebernommenText";

                /// <summary>
                /// Text key for WiedervorlageNichtUebernommenText
                /// </summary>
                public const string WiedervorlageNichtUebernommenText =
                    "ErrorDetailsChangeReasonsWiedervorlageNichtUebernommenText";

                /// <summary>
                /// Text key for VorgangsmappenLinkNichtUebernommenText
                /// </summary>
                public const string VorgangsmappenLinkNichtUebernommenText =
                    "ErrorDetailsChangeReasonsVorgangsmappenLinkNichtUebernommen";
            }
        }

        /// <summary>
        /// Provides the resource keys for the ExportResultDialog.
        /// </summary>
        public static class ExportResultDialog {
            /// <summary>
            /// Text key for WaitingText
            /// </summary>
            public const string WaitingText = "ExportResultDialogWaitingText";

            /// <summary>
            /// Text key for WindowTitleText
            /// </summary>
            public const string WindowTitleText = "ExportResultDialogTitleText";

            /// <summary>
            /// Text key for HeadLineText
            /// </summary>
            public const string HeadLineText = "ExportResultDialogHeadLineText";

            /// <summary>
            /// Text key for TopHintMissingDocumentsText
            /// </summary>
            public const string TopHintMissingDocumentsText = "ExportResultDialogTopHintMissingDocumentsText";

            /// <summary>
            /// Text key for TopHintNoMissingDocumentsText
            /// </summary>
            public const string TopHintNoMissingDocumentsText = "ExportResultDialogTopHintNoMissingDocumentsText";
        }

        /// <summary>
        /// Provides the resource keys for the Frist documents list view.
        /// </summary>
        public static class FristDocumentsDmsListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "FristDocumentsDmsListViewCaptionText";

            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "FristDocumentsDmsListViewTopHintText";

            /// <summary>
            /// Text key for ColumnDocumentIdClassicText.
            /// </summary>
            public const string ColumnDocumentIdClassicText = "FristDocumentsDmsListViewColumnDocumentIdClassicText";

            /// <summary>
            /// Text key for ColumnSubjectText.
            /// </summary>
            public const string ColumnSubjectText = "FristDocumentsDmsListViewColumnSubjectText";

            /// <summary>
            /// Text key for ColumnClientNrText.
            /// </summary>
            public const string ColumnClientNrText = "FristDocumentsDmsListViewColumnClientNrText";

            /// <summary>
            /// Text key for ColumnClientNameText.
            /// </summary>
            public const string ColumnClientNameText = "FristDocumentsDmsListViewColumnClientNameText";

            /// <summary>
            /// Text key for ColumnDateText.
            /// </summary>
            public const string ColumnDateText = "FristDocumentsDmsListViewColumnDateText";
        }

        /// <summary>
        /// Provides the resource keys for the application images.
        /// </summary>
        public static class Images {
            /// <summary>
            /// The image key for the home image
            /// </summary>
            public const string HomeImage = "FI_Home_ImageIcon";

            /// <summary>
            /// The image key for the link image
            /// </summary>
            public const string LinkImage = "FI_Link_LL_ImageIcon";

            /// <summary>
            /// The image key for the error image
            /// </summary>
            public const string ErrorImage = "FI_Fehler_ImageIcon";

            /// <summary>
            /// The image key for the successful image
            /// </summary>
            public const string SuccessfulImage = "FI_Ok_ImageIcon";

            /// <summary>
            /// The image key for the warning image
            /// </summary>
            public const string WarningImage = "FI_Warnung_ImageIcon";

            /// <summary>
            /// The image key for the disabled warning image
            /// </summary>
            public const string WarningDisabledImage = "SI_Warnung_ImageIcon_dis";

            /// <summary>
            /// The image key for the ignored image
            /// </summary>
            public const string IgnoredImage = "FI_Checklistenpunkt_entfaellt_ImageIcon";

            /// <summary>
            /// The image key for the info image
            /// </summary>
            public const string Info = "SI_Information_ImageIcon";

            /// <summary>
            /// The image key for the button help image
            /// </summary>
            public const string ButtonHelp = "FI_Hilfe_ImageIcon";

            /// <summary>
            /// The image key for the Successful Warning Image
            /// </summary>
            public const string SuccessfulWarningImage = "SI_OK_Warnung_ImageIcon";

            /// <summary>
            /// The image key for the start image
            /// </summary>
            public const string StartImage = "FI_Start_ImageIcon";

            /// <summary>
            /// The image key for the start pressed image
            /// </summary>
            public const string StartPressedImage = "SI_Start_ImageIcon";

            /// <summary>
            /// The image key for the paused image
            /// </summary>
            public const string PausedImage = "SI_Pause_ImageIcon";

            /// <summary>
            /// The image key for the pause image
            /// </summary>
            public const string PauseImage = "FI_Pause_ImageIcon";

            /// <summary>
            /// The image key for the pause planned image
            /// </summary>
            public const string PausePlannedImage = "SI_Zeit_Pause_ImageIcon";

            /// <summary>
            /// The image key for the background image before TORDEREL DMS activation
            /// </summary>
            public const string BackgroundImageBeforePeldeRelActivation = "DNA_Backdrop_grau_dms";

            /// <summary>
            /// The image key for the background image after TORDEREL DMS activation
            /// </summary>
            public const string BackgroundImageAfterPeldeRelActivation = "DNA_Backdrop_gruen_dms";

            /// <summary>
            /// The image key for the DMS image
            /// </summary>
            public const string DmsProgramImage = "PI_Dokumentenorganisation_ImageIcon";

            /// <summary>
            /// The image key for the DMS image disable
            /// </summary>
            public const string DmsProgramImageDisable = "PI_Dokumentenorganisation_ImageIcon_disable";

            /// <summary>
            /// Progress timer image
            /// </summary>
            public const string ProgressTimerImage = "Uhr_24x24_animation";

            /// <summary>
            /// The image key for the progress timer 16x16 image
            /// </summary>
            public const string ProgressTimer16X16Image = "Uhr_16x16";

            /// <summary>
            /// The image key for the Rechteverwaltung
            /// </summary>
            public const string Rechteverwaltung = "PI_Rechteverwaltung_ImageIcon";

            /// <summary>
            /// The image key for the neutral smiley
            /// </summary>
            public const string SmileyNeutral = "SI_Smiley_neutral_ImageIcon";

            /// <summary>
            /// The image key for the negative smiley
            /// </summary>
            public const string SmileyNegative = "SI_Smiley_negativ_ImageIcon";

            /// <summary>
            /// The image key for the manual activation of TORDEREL DMS
            /// </summary>
            public const string ManualActivation = "FI_Stellwerk_ImageIcon";

            /// <summary>
            /// The image key for the restricted access image
            /// </summary>
            public const string LockImage = "EE_Sperren";
        }

        /// <summary>
        /// Provides the resource keys for the InvalidAreasInspectionDialog.
        /// </summary>
        public static class InvalidAreasInspectionDialog {
            /// <summary>
            /// Text key for WindowTitleText
            /// </summary>
            public const string WindowTitleText = "InvalidAreasInspectionDialogWindowTitleText";

            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "InvalidAreasInspectionDialogCaptionText";

            /// <summary>
            /// Text key for TopHintText
            /// </summary>
            public const string TopHintText = "InvalidAreasInspectionDialogTopHintText";

            /// <summary>
            /// Text key for InstructionText
            /// </summary>
            public const string InstructionText = "InvalidAreasInspectionDialogInstructionText";

            /// <summary>
            /// Text key for ColumnAreaIdText
            /// </summary>
            public const string ColumnAreaIdText = "InvalidAreasInspectionDialogColumnAreaIdText";

            /// <summary>
            /// Text key for ColumnAreaNameText
            /// </summary>
            public const string ColumnAreaNameText = "InvalidAreasInspectionDialogColumnAreaNameText";

            /// <summary>
            /// Text key for ColumnDocumentCountClientRelatedText
            /// </summary>
            public const string ColumnDocumentCountClientRelatedText =
                "InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText";

            /// <summary>
            /// Text key for ColumnDocumentCountCaseFileRelatedText
            /// </summary>
            public const string ColumnDocumentCountCaseFileRelatedText =
                "InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText";
        }

        /// <summary>
        /// Provides the resource keys for the Lawyer file list view.
        /// </summary>
        public static class LawyerFileListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "LawyerFileListViewTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "LawyerFileListViewCaptionText";

            /// <summary>
            /// Text key for InstructionBottomText.
            /// </summary>
            public const string InstructionBottomText = "LawyerFileListViewInstructionBottomText";

            /// <summary>
            /// The text key for the instruction.
            /// </summary>
            public const string InstructionWhenBrvIsDisabledText =
                "LawyerFileListViewInstructionWhenBrvIsDisabledText";

            /// <summary>
            /// The text key for the InstructionBottomButton1.
            /// </summary>
            public const string InstructionBottomButton1Text =
                "AclDocumentListViewInstructionBottomButton1Text";

            /// <summary>
            /// The text key for the InstructionBottomButton2.
            /// </summary>
            public const string InstructionBottomButton2Text =
                "AclDocumentListViewInstructionBottomButton2Text";
        }

        /// <summary>
        /// Provides the resource keys for the ListMicropartView.
        /// </summary>
        public static class ListMicropartView {
            /// <summary>
            /// Text key for ColumnActionText
            /// </summary>
            public const string ColumnActionText = "ListMicropartViewColumnActionText";

            /// <summary>
            /// Text key for LabelActionText
            /// </summary>
            public const string LabelActionText = "ListMicropartViewLabelActionText";
        }

        /// <summary>
        /// Provides the resource keys for the MigrationExpertConfigurationView.
        /// </summary>
        public static class MigrationExpertConfiguration {
            /// <summary>
            /// Text key for DialogTitleText
            /// </summary>
            public const string DialogTitleText = "MigrationExpertConfigurationDialogTitleText";

            /// <summary>
            /// Text key for DeleteFilingPlanText
            /// </summary>
            public const string DeleteFilingPlanText = "MigrationExpertConfigurationDeleteFilingPlanText";

            /// <summary>
            /// Text key for SetConfigurationText
            /// </summary>
            public const string SetConfigurationText = "MigrationExpertConfigurationSetConfigurationText";

            /// <summary>
            /// Text key for ResetConfigurationText
            /// </summary>
            public const string ResetConfigurationText = "MigrationExpertConfigurationResetConfigurationText";

            /// <summary>
            /// Text key for CancelText
            /// </summary>
            public const string CancelText = "MigrationExpertConfigurationCancelText";

            /// <summary>
            /// Text key for BlockSizeText
            /// </summary>
            public const string BlockSizeText = "MigrationExpertConfigurationBlockSizeText";

            /// <summary>
            /// Text key for CreateTasksText
            /// </summary>
            public const string CreateTasksText = "MigrationExpertConfigurationCreateTasksText";

            /// <summary>
            /// Text key for DiskSpaceFactorMediasText
            /// </summary>
            public const string DiskSpaceFactorMediasText = "MigrationExpertConfigurationDiskSpaceFactorMediasText";

            /// <summary>
            /// Text key for TimeoutText
            /// </summary>
            public const string TimeoutText = "MigrationExpertConfigurationTimeout";

            /// <summary>
            /// Text key for RestoreLogsText
            /// </summary>
            public const string RestoreLogsText = "MigrationExpertConfigurationRestoreLogsText";

            /// <summary>
            /// Text key for RestoreMigrationSettingsText
            /// </summary>
            public const string RestoreMigrationSettingsText = "MigrationExpertConfigurationRestoreMigrationSettingsText";

            /// <summary>
            /// Text key for ActivateWithoutMissingDocumentsCheckText
            /// </summary>
            public const string ActivateWithoutMissingDocumentsCheckText =
                "ActivateWithoutMissingDocumentsCheckText";

            /// <summary>
            /// Text key for IgnoreErrorsText
            /// </summary>
            public const string IgnoreErrorsText = "MigrationExpertConfigurationIgnoreErrorsText";

            /// <summary>
            /// Text key for SkipAnalyseGroupsText
            /// </summary>
            public const string SkipAnalyseGroupsText = "MigrationExpertConfigurationSkipAnalyseGroupsText";

            /// <summary>
            /// Text key for DeactivateMissingAclRightsInspectionText
            /// </summary>
            public const string DeactivateMissingAclRightsInspectionText =
                "MigrationExpertConfigurationDeactivateMissingAclRightsInspectionText";

            /// <summary>
            /// Text key for DeactivateMailRetrieveServiceInspectionText
            /// </summary>
            public const string DeactivateMailRetrieveServiceInspectionText =
                "MigrationExpertConfigurationDeactivateMailRetrieveServiceInspectionText";

            /// <summary>
            /// Text key for DeactivateDiskSpaceInspectionText
            /// </summary>
            public const string DeactivateDiskSpaceInspectionText =
                "MigrationExpertConfigurationDeactivateDiskSpaceInspectionText";

            /// <summary>
            /// Text key for DeactivateHasDocumentsWithAktenInspectionText
            /// </summary>
            public const string DeactivateHasDocumentsWithAktenInspectionText =
                "MigrationExpertConfigurationDeactivateHasDocumentsWithAktenInspectionText";

            /// <summary>
            /// Text key for DeactivateCheckAclRightsInspectionText
            /// </summary>
            public const string DeactivateCheckAclRightsInspectionText =
                "MigrationExpertConfigurationDeactivateCheckAclRightsInspectionText";

            /// <summary>
            /// Text key for DeactivateDocuAclInspectionText
            /// </summary>
            public const string DeactivateDocuAclInspectionText =
                "MigrationExpertConfigurationDeactivateDocuAclInspectionText";
        }

        /// <summary>
        /// Provides the resource keys for the 'summary of migration state' view.
        /// </summary>
        public static class MigrationSummaryView {
            /// <summary>
            /// Text key for SummaryHeadlineText.
            /// </summary>
            public const string SummaryHeadlineText = "MigrationSummaryViewSummaryHeadlineText";

            /// <summary>
            /// Text key for SummaryAllText.
            /// </summary>
            public const string SummaryAllText = "MigrationSummaryViewSummaryAllText";

            /// <summary>
            /// Text key for SummarySuccessfulText.
            /// </summary>
            public const string SummarySuccessfulText = "MigrationSummaryViewSummarySuccessfulText";

            /// <summary>
            /// Text key for SummaryChangedText.
            /// </summary>
            public const string SummaryChangedText = "MigrationSummaryViewSummaryChangedText";

            /// <summary>
            /// Text key for SummaryNotMigratedText.
            /// </summary>
            public const string SummaryNotMigratedText = "MigrationSummaryViewSummaryNotMigratedText";

            /// <summary>
            /// Text key for SummaryExcludedText.
            /// </summary>
            public const string SummaryExcludedText = "MigrationSummaryViewSummaryExcludedText";

            /// <summary>
            /// Text key for DocumentDifferenceHintText.
            /// </summary>
            public const string DocumentDifferenceHintText = "MigrationSummaryDocumentDifferenceHintText";

            /// <summary>
            /// Text key for SummaryAllValueText.
            /// </summary>
            public const string SummaryAllValueText = "MigrationSummaryViewSummaryAllValueText";

            /// <summary>
            /// Text key for SummarySuccessfulValueText.
            /// </summary>
            public const string SummarySuccessfulValueText = "MigrationSummaryViewSummarySuccessfulValueText";

            /// <summary>
            /// Text key for SummaryChangedValueText.
            /// </summary>
            public const string SummaryChangedValueText = "MigrationSummaryViewSummaryChangedValueText";

            /// <summary>
            /// Text key for SummaryNotMigratedValueText.
            /// </summary>
            public const string SummaryNotMigratedValueText = "MigrationSummaryViewSummaryNotMigratedValueText";

            /// <summary>
            /// Text key for SummaryExcludedValueText.
            /// </summary>
            public const string SummaryExcludedValueText = "MigrationSummaryViewSummaryExcludedValueText";

            /// <summary>
            /// Text key for TopHintSuccessfulText.
            /// </summary>
            public const string TopHintSuccessfulText = "MigrationSummaryViewTopHintSuccessfulText";

            /// <summary>
            /// Text key for NotMigratedDocumentsHeadlineText.
            /// </summary>
            public const string NotMigratedDocumentsHeadlineText =
                "MigrationSummaryViewNotMigratedDocumentsHeadlineText";

            /// <summary>
            /// Text key for FailedDocumentsHintText.
            /// </summary>
            public const string FailedDocumentsHintText = "MigrationSummaryViewFailedDocumentsHint";

            /// <summary>
            /// Text key for DocumentsNotMigratedText.
            /// </summary>
            public const string DocumentsNotMigratedText = "MigrationSummaryViewDocumentsNotMigratedText";

            /// <summary>
            /// Text key for DeltaMigrationHeadlineText.
            /// </summary>
            public const string DeltaMigrationHeadlineText = "MigrationSummaryViewDeltaMigrationHeadlineText";

            /// <summary>
            /// Text key for DeltaMigrationHintText.
            /// </summary>
            public const string DeltaMigrationHintText = "MigrationSummaryViewDeltaMigrationHintText";

            /// <summary>
            /// Text key for DeltaMigrationButtonText.
            /// </summary>
            public const string DeltaMigrationButtonText = "MigrationSummaryViewDeltaMigrationButtonText";

            /// <summary>
            /// Text key for ResetExportHeadlineText.
            /// </summary>
            public const string ResetExportHeadlineText = "MigrationSummaryViewResetExportHeadlineText";

            /// <summary>
            /// Text key for ResetExportHintText.
            /// </summary>
            public const string ResetExportHintText = "MigrationSummaryViewResetExportHintText";

            /// <summary>
            /// Text key for ResetExportButtonText.
            /// </summary>
            public const string ResetExportButtonText = "MigrationSummaryViewResetExportButtonText";

            /// <summary>
            /// Text key for ExportResultHeadlineText.
            /// </summary>
            public const string ExportResultHeadlineText = "MigrationSummaryViewExportResultHeadlineText";

            /// <summary>
            /// Text key for ExportResultHintText.
            /// </summary>
            public const string ExportResultHintText = "MigrationSummaryViewExportResultHintText";

            /// <summary>
            /// Text key for ExportResultButtonText.
            /// </summary>
            public const string ExportResultButtonText = "MigrationSummaryViewExportResultButtonText";

            /// <summary>
            /// Provides the resource keys for the no delta migration dialog.
            /// </summary>
            public static class NoDeltaMigrationDialog {
                /// <summary>
                /// Text key for WindowTitleText.
                /// </summary>
                public const string WindowTitleText = "MigrationSummaryViewNoDeltaMigrationDialogWindowTitleText";

                /// <summary>
                /// Text key for HeadlineText.
                /// </summary>
                public const string HeadlineText = "MigrationSummaryViewNoDeltaMigrationDialogHeadlineText";

                /// <summary>
                /// Text key for TopHintText.
                /// </summary>
                public const string TopHintText = "MigrationSummaryViewNoDeltaMigrationDialogTopHintText";
            }
        }

        /// <summary>
        /// Provides the resource keys for the Migration view.
        /// </summary>
        public static class MigrationView {
            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "ExportViewCaptionText";

            /// <summary>
            /// Text key for ConfigurationTabText.
            /// </summary>
            public const string ConfigurationTabText = "MigrationViewConfigurationTabText";

            /// <summary>
            /// Text key for TimeConfigurationTabText.
            /// </summary>
            public const string TimeConfigurationTabText = "MigrationViewTimeConfigurationTabText";

            /// <summary>
            /// Text key for StatusTabText.
            /// </summary>
            public const string StatusTabText = "MigrationViewStatusTabText";

            /// <summary>
            /// Text key for ExcludedDocumentsTabText.
            /// </summary>
            public const string ExcludedDocumentsTabText = "MigrationViewExcludedDocumentsTabText";

            /// <summary>
            /// Text key for ChangedDocumentsTabText.
            /// </summary>
            public const string ChangedDocumentsTabText = "MigrationViewChangedDocumentsTabText";

            /// <summary>
            /// Text key for ButtonOpenPostMigrationWork
            /// </summary>
            public const string ButtonOpenPostMigrationWork = "MigrationViewButtonOpenPostMigrationWork";

            /// <summary>
            /// Provides the resource keys for the ChangedDocuments view.
            /// </summary>
            public static class ChangedDocuments {
                /// <summary>
                /// Text key for TopHintText.
                /// </summary>
                public const string TopHintText = "MigrationChangedDocumentsViewTopHintText";
            }

            /// <summary>
            /// Provides the resource keys for the 'excluded documents' view.
            /// </summary>
            public static class ExcludedDocuments {
                /// <summary>
                /// Text key for TitleText.
                /// </summary>
                public const string TitleText = "MigrationExcludedDocumentsViewDialogTitleText";

                /// <summary>
                /// Text key for TopHintText.
                /// </summary>
                public const string TopHintText = "MigrationExcludedDocumentsViewTopHintText";

                /// <summary>
                /// Text key for DialogSaveButtonText.
                /// </summary>
                public const string DialogSaveButtonText = "MigrationExcludedDocumentsViewDialogSaveButtonText";
            }

            /// <summary>
            /// Provides the resource key for the migration state view
            /// </summary>
            public static class MigrationStateView {
                /// <summary>
                /// Caption key for the state in which a pause has been requested; its text
                /// counterpart follows directly. The value repeats MigrationState twice, once from
                /// the sub-view and once from the constant's name, which most keys in this class
                /// share, so a lookup must use the full doubled string. The top-level
                /// ButtonPauseMigrationRequestedText is a separate entry for the button in the same
                /// state.
                /// </summary>
                public const string MigrationStatePauseRequestedCaptionText =
                    "MigrationStateMigrationStatePauseRequestedCaptionText";

                /// <summary>
                /// Body text key paired with MigrationStatePauseRequestedCaptionText; the caption
                /// and the text are separate resource entries, so both need a text in every
                /// resource store. The value keeps the doubled MigrationState prefix used
                /// throughout this class.
                /// </summary>
                public const string MigrationStatePauseRequestedText = "MigrationStateMigrationStatePauseRequestedText";

                /// <summary>
                /// Caption key for the paused state. The constant says Paused but its value says
                /// Pause, so the resource entry that is loaded is named
                /// MigrationStateMigrationStatePauseCaptionText; searching the store for a
                /// PausedCaption entry finds nothing. Changing the value to match the name would
                /// load a different entry.
                /// </summary>
                public const string MigrationStatePausedCaptionText =
                    "MigrationStateMigrationStatePauseCaptionText";

                /// <summary>
                /// Paused-state text for when the schedule can still be edited; it forms a pair
                /// with MigrationStatePausedReadonlyScheduleText, each a separate entry. This value
                /// carries the MigrationState prefix only once, unlike most siblings, because it
                /// equals the constant's name exactly; the choice between the pair is not made in
                /// this class.
                /// </summary>
                public const string MigrationStatePausedEditableScheduleText =
                    "MigrationStatePausedEditableScheduleText";

                /// <summary>
                /// Paused-state text for when the schedule is read-only, the counterpart of the
                /// editable variant above; like it, the value is identical to the constant's name
                /// with a single MigrationState prefix.
                /// </summary>
                public const string MigrationStatePausedReadonlyScheduleText =
                    "MigrationStatePausedReadonlyScheduleText";

                /// <summary>
                /// Caption key for the paused-planned state, kept apart from the plain paused
                /// caption so the two states can be told apart on screen; the value keeps the
                /// doubled MigrationState prefix.
                /// </summary>
                public const string MigrationStatePausedPlannedCaptionText =
                    "MigrationStateMigrationStatePausedPlannedCaptionText";

                /// <summary>
                /// Body text key paired with MigrationStatePausedPlannedCaptionText; it is a
                /// separate entry from MigrationStatePausedEditableScheduleText and
                /// MigrationStatePausedReadonlyScheduleText, so each paused variant needs its own
                /// text in every resource store.
                /// </summary>
                public const string MigrationStatePausedPlannedText =
                    "MigrationStateMigrationStatePausedPlannedText";

                /// <summary>
                /// Text key for the planned start; this class holds no caption key with
                /// StartPlanned in its name, so this is the only key the class defines for that
                /// case. The value uses the doubled MigrationState prefix.
                /// </summary>
                public const string MigrationStateStartPlannedText =
                    "MigrationStateMigrationStateStartPlannedText";

                /// <summary>
                /// Caption key for the running state, paired with MigrationStateRunningText; the
                /// two are separate entries, and the doubled prefix in the value must be matched
                /// exactly in the resource store.
                /// </summary>
                public const string MigrationStateRunningCaptionText =
                    "MigrationStateMigrationStateRunningCaptionText";

                /// <summary>
                /// Body text key for the running state, companion to the running caption above; the
                /// value is the sub-view prefix joined with the constant's name.
                /// </summary>
                public const string MigrationStateRunningText = "MigrationStateMigrationStateRunningText";

                /// <summary>
                /// Key for the text that leads to the time configuration from the state view; it is
                /// distinct from the MigrationView TimeConfigurationTabText key, so the tab label
                /// and this text can be worded independently.
                /// </summary>
                public const string MigrationStateShowTimeConfigurationText =
                    "MigrationStateMigrationStateShowTimeConfigurationText";

                /// <summary>
                /// The only caption key in this class for error states; both
                /// MigrationStateErrorText and MigrationStateRequirementsErrorText have no caption
                /// of their own here. The value carries the doubled MigrationState prefix.
                /// </summary>
                public const string MigrationStateErrorCaptionText =
                    "MigrationStateMigrationStateErrorCaptionText";

                /// <summary>
                /// Body text key for a migration error, distinct from
                /// MigrationStateRequirementsErrorText so a failed migration step and failed
                /// requirements can show different texts; this class does not decide which one is
                /// used.
                /// </summary>
                public const string MigrationStateErrorText = "MigrationStateMigrationStateErrorText";

                /// <summary>
                /// Error text key for failed requirements, separate from the general
                /// MigrationStateErrorText; the literal is split over two lines only for width and
                /// is still a single constant string.
                /// </summary>
                public const string MigrationStateRequirementsErrorText =
                    "MigrationStateMigrationStateRequirementsErrorText";

                /// <summary>
                /// Key for the top text of the migration state view; unlike the state-specific keys
                /// above, its value has the MigrationState prefix only once, followed by the
                /// constant's name.
                /// </summary>
                public const string MigrationTopText = "MigrationStateMigrationTopText";

                /// <summary>
                /// Top text key for the starting phase, a separate entry from MigrationTopText; the
                /// value begins with MigrationState followed directly by TopStartingText, with no
                /// second MigrationState.
                /// </summary>
                public const string TopStartingText = "MigrationStateTopStartingText";

                /// <summary>
                /// Plural form of the day unit; MigrationDaySingleText below is the separate
                /// singular entry, so both forms need a text in every resource store. Choosing
                /// between them for a given count is not done in this class, which only names the
                /// two keys.
                /// </summary>
                public const string MigrationDaysText = "MigrationStateMigrationDaysText";

                /// <summary>
                /// Singular form of the day unit, counterpart of MigrationDaysText. Its name places
                /// Single after Day, while the hour and minute keys place Single before the unit,
                /// so the names of the three singular keys do not follow one order and each must be
                /// looked up by its exact string.
                /// </summary>
                public const string MigrationDaySingleText = "MigrationStateMigrationDaySingleText";

                /// <summary>
                /// Singular form of the hour unit, paired with MigrationHoursText; here Single
                /// comes before the unit, unlike MigrationDaySingleText, and the value follows that
                /// same order.
                /// </summary>
                public const string MigrationSingleHourText = "MigrationStateMigrationSingleHourText";

                /// <summary>
                /// Plural form of the hour unit, counterpart of MigrationSingleHourText; both are
                /// separate resource entries, and the class holds no rule for which one applies to
                /// a given number.
                /// </summary>
                public const string MigrationHoursText = "MigrationStateMigrationHoursText";

                /// <summary>
                /// Singular form of the minute unit, paired with MigrationMinutesText and named in
                /// the same Single-first order as the hour key.
                /// </summary>
                public const string MigrationSingleMinuteText = "MigrationStateMigrationSingleMinuteText";

                /// <summary>
                /// Plural form of the minute unit; with the day and hour pairs it completes three
                /// singular and plural pairs, six separate resource entries in all.
                /// </summary>
                public const string MigrationMinutesText = "MigrationStateMigrationMinutesText";

                /// <summary>
                /// Key for the text shown while a value is still being calculated; it is a separate
                /// entry from MigrationBottomTextCalculating, so the two calculating texts can
                /// differ.
                /// </summary>
                public const string MigrationCalculatingText = "MigrationStateMigrationCalculatingText";

                /// <summary>
                /// Caption key for the migration errors section; both name and value lack the Text
                /// suffix that almost every other key here carries, so the resource entry is found
                /// only under this exact string.
                /// </summary>
                public const string CaptionMigrationErrors = "MigrationStateCaptionMigrationErrors";

                /// <summary>
                /// First of the MigrationBottomText keys, one resource entry per phase. This one
                /// covers the calculating phase and is distinct from MigrationCalculatingText
                /// above. The order of these constants in the class has no effect at run time.
                /// </summary>
                public const string MigrationBottomTextCalculating = "MigrationStateMigrationBottomTextCalculating";

                /// <summary>
                /// Bottom text key for the start phase; like most of its siblings, the value
                /// prefixes the constant's name with MigrationState.
                /// </summary>
                public const string MigrationBottomTextStart = "MigrationStateMigrationBottomTextStart";

                /// <summary>
                /// Bottom text key for Strukturdaten Uebernehmen. Unlike its siblings, the value
                /// has no MigrationState prefix and equals the constant's name, so the resource
                /// entry is named MigrationBottomTextStrukturdatenUebernehmen and a search for the
                /// prefixed form finds nothing.
                /// </summary>
                public const string MigrationBottomTextStrukturdatenUebernehmen =
                    "MigrationBottomTextStrukturdatenUebernehmen";

                /// <summary>
                /// Bottom text key for Knigge Uebernehmen; the value carries the MigrationState
                /// prefix in front of the constant's name, like most entries in this family.
                /// </summary>
                public const string MigrationBottomTextKniggeUebernehmen =
                    "MigrationStateMigrationBottomTextKniggeUebernehmen";

                /// <summary>
                /// Bottom text key for Benutzer Uebernehmen, following the same MigrationState
                /// prefix and name pattern.
                /// </summary>
                public const string MigrationBottomTextBenutzerUebernehmen =
                    "MigrationStateMigrationBottomTextBenutzerUebernehmen";

                /// <summary>
                /// Bottom text key for Mandanten Uebernehmen, following the same MigrationState
                /// prefix and name pattern as its siblings.
                /// </summary>
                public const string MigrationBottomTextMandantenUebernehmen =
                    "MigrationStateMigrationBottomTextMandantenUebernehmen";

                /// <summary>
                /// Bottom text key for the migrate phase; it is a separate entry from
                /// MigrationBottomTextMigrateDeltaStart, so the two phases can show different
                /// texts.
                /// </summary>
                public const string MigrationBottomTextMigrate = "MigrationStateMigrationBottomTextMigrate";

                /// <summary>
                /// Bottom text key for the start of the delta migration, distinct from the plain
                /// migrate key above; the literal is split across two lines only for width.
                /// </summary>
                public const string MigrationBottomTextMigrateDeltaStart =
                    "MigrationStateMigrationBottomTextMigrateDeltaStart";

                /// <summary>
                /// Bottom text key for Loeschtabelle Uebernehmen, with the usual MigrationState
                /// prefix in its value.
                /// </summary>
                public const string MigrationBottomTextLoeschtabelleUebernehmen =
                    "MigrationStateMigrationBottomTextLoeschtabelleUebernehmen";

                /// <summary>
                /// Bottom text key for Datenqualitaet Uebernehmen, following the same prefix and
                /// name pattern.
                /// </summary>
                public const string MigrationBottomTextDatenqualitaetUebernehmen =
                    "MigrationStateMigrationBottomTextDatenqualitaetUebernehmen";

                /// <summary>
                /// Bottom text key for the paused phase; it is separate from the paused caption and
                /// text keys earlier in the class, so each needs its own resource entry.
                /// </summary>
                public const string MigrationBottomTextPaused = "MigrationStateMigrationBottomTextPaused";

                /// <summary>
                /// Bottom text key for document links. The value inserts Export after
                /// MigrationBottomText, giving
                /// MigrationStateMigrationBottomTextExportDocumentLinks, so the resource entry must
                /// be looked up under that form rather than under the constant's name.
                /// </summary>
                public const string MigrationBottomTextDocumentLinks =
                    "MigrationStateMigrationBottomTextExportDocumentLinks";

                /// <summary>
                /// Bottom text key for Arp from documents; like the document links key, the value
                /// inserts Export after MigrationBottomText, and the resource entry carries that
                /// extra word.
                /// </summary>
                public const string MigrationBottomTextArpFromDocuments =
                    "MigrationStateMigrationBottomTextExportArpFromDocuments";

                /// <summary>
                /// Bottom text key for Buchungsvorschlaege, the last of the three keys whose values
                /// insert Export after MigrationBottomText; the resource entry is named with that
                /// word even though the constant is not.
                /// </summary>
                public const string MigrationBottomTextBuchungsvorschlaege =
                    "MigrationStateMigrationBottomTextExportBuchungsvorschlaege";
            }

            /// <summary>
            /// Provides the resource keys for the migration time configuration view
            /// </summary>
            public static class TimeConfigurationView {
                /// <summary>
                /// Text key for TopHintText.
                /// </summary>
                public const string TopHintText = "MigrationTimeConfigurationTopHintText";

                /// <summary>
                /// Text key for WarningHintText.
                /// </summary>
                public const string WarningHintText = "MigrationTimeConfigurationWarningHintText";

                /// <summary>
                /// Text key for LegendMigrationActiveText.
                /// </summary>
                public const string LegendMigrationActiveText = "MigrationTimeConfigurationLegendMigrationActiveText";

                /// <summary>
                /// Text key for LegendMigrationInactiveText.
                /// </summary>
                public const string LegendMigrationInactiveText =
                    "MigrationTimeConfigurationLegendMigrationInactiveText";

                /// <summary>
                /// Text key for MigrationEndText.
                /// </summary>
                public const string MigrationEndText = "MigrationTimeConfigurationMigrationEndText";

                /// <summary>
                /// Text key for TimeConfigurationDisabledText.
                /// </summary>
                public const string TimeConfigurationDisabledText =
                    "MigrationTimeConfigurationTimeConfigurationDisabledText";

                /// <summary>
                /// Text key for the TimeConfigurationDisabledForced.
                /// </summary>
                public const string TimeConfigurationDisabledForcedText =
                    "TimeConfigurationDisabledForcedText";
            }
        }

        /// <summary>
        /// Provides the resource keys for the MissingAclRightsListView.
        /// </summary>
        public static class MissingAclRightsListView {
            /// <summary>
            /// Text key for TitleText.
            /// </summary>
            public const string TitleText = "MissingAclRightsListViewTitleText";

            /// <summary>
            /// Text key for CaptionText.
            /// </summary>
            public const string CaptionText = "MissingAclRightsListViewCaptionText";

            /// <summary>
            /// Text key for top hint.
            /// </summary>
            public const string TopHintText = "MissingAclRightsListViewTopHintText";

            /// <summary>
            /// Text key for the instruction.
            /// </summary>
            public const string InstructionText = "MissingAclRightsListViewInstructionText";

            /// <summary>
            /// Text key for InstructionLink.
            /// </summary>
            public const string InstructionLinkText = "MissingAclRightsListViewInstructionLinkText";

            /// <summary>
            /// The text key for the name column.
            /// </summary>
            public const string ColumnAclNameText = "MissingAclRightsListViewColumnNameText";

            /// <summary>
            /// The text key for the column documents.
            /// </summary>
            public const string ColumnDocumentsText = "MissingAclRightsListViewColumnDocumentsText";
        }

        /// <summary>
        /// Provides the resource keys for the NotifyIcon.
        /// </summary>
        public static class NotifyIcon {
            /// <summary>
            /// Text key for ToolTipText
            /// </summary>
            public const string ToolTipText = "NotifyIconToolTipText";

            /// <summary>
            /// Icon key for application icon.
            /// </summary>
            public const string Icon = "FI_Datei_leer_Zauberstab";

            /// <summary>
            /// Text key for EntryCloseText
            /// </summary>
            public const string EntryCloseText = "NotifyIconEntryCloseText";
        }

        /// <summary>
        /// Provides the resource keys for the overview view.
        /// </summary>
        public static class OverviewView {
            /// <summary>
            /// Provides the resource keys for the activate torderel dms view.
            /// </summary>
            public static class ActivateDmsOverviewView {
                /// <summary>
                /// Text key for CaptionText.
                /// </summary>
                public const string CaptionText = "OverviewActivateDmsCaptionText";

                /// <summary>
                /// Text key for InitialText.
                /// </summary>
                public const string InitialText = "OverviewActivateDmsInitialText";

                /// <summary>
                /// Text key for DmsActivatedText.
                /// </summary>
                public const string DmsActivatedText = "OverviewActivateDmsActivatedText";

                /// <summary>
                /// Text key for DmsActivatedItemText.
                /// </summary>
                public const string DmsActivatedItemText = "OverviewActivateDmsActivateSuccessfulItemText";

                /// <summary>
                /// Text key for DmsActivationRunningText.
                /// </summary>
                public const string DmsActivationRunningText = "OverviewActivateDmsActivationRunningText";

                /// <summary>
                /// Text key for DmsActivationRunningItemText.
                /// </summary>
                public const string DmsActivationRunningItemText =
                    "OverviewActivateDmsActivationRunningItemText";

                /// <summary>
                /// Text key for DmsActivationFailedText.
                /// </summary>
                public const string DmsActivationFailedText = "OverviewActivateDmsActivationFailedText";

                /// <summary>
                /// Text key for DmsActivationFailedItemText.
                /// </summary>
                public const string DmsActivationFailedItemText = "OverviewActivateDmsActivationFailedItemText";
            }

            /// <summary>
            /// Provides the resource keys for the post migration work views.
            /// </summary>
            public static class FinishingOverviewView {
                /// <summary>
                /// Text key for CaptionText.
                /// </summary>
                public const string CaptionText = "OverviewFinishingCaptionText";

                /// <summary>
                /// Text key for BeforeMigrationPostMigrationWorkText.
                /// </summary>
                public const string BeforeMigrationPostMigrationWorkText = "BeforeMigrationPostMigrationWorkText";

                /// <summary>
                /// Text key for OptionalPostMigrationWorkText.
                /// </summary>
                public const string OptionalPostMigrationWorkText = "OverviewFinishingOptionalPostMigrationWorkText";
            }

            /// <summary>
            /// Provides the resource keys for the migration view.
            /// </summary>
            public static class MigrationOverviewView {
                /// <summary>
                /// Text key for CaptionText.
                /// </summary>
                public const string CaptionText = "OverviewExportCaptionText";

                /// <summary>
                /// Text key for ConfigureText.
                /// </summary>
                public const string ConfigureText = "OverviewMigrationConfigureText";

                /// <summary>
                /// Text key for MigrationStateText.
                /// </summary>
                public const string MigrationStateText = "OverviewMigrationStateText";

                /// <summary>
                /// Text key for MigrationStateFinishedText.
                /// </summary>
                public const string MigrationStateFinishedText = "OverviewMigrationStateFinishedText";

                /// <summary>
                /// Text key for MigrationNotMigratedDocumentsText.
                /// </summary>
                public const string MigrationNotMigratedDocumentsText = "OverviewMigrationNotMigratedDocumentsText";

                /// <summary>
                /// Text key for MigrationPausedText.
                /// </summary>
                public const string MigrationPausedText = "OverviewMigrationPausedText";

                /// <summary>
                /// Text key for MigrationInterruptedText.
                /// </summary>
                public const string MigrationInterruptedText = "OverviewMigrationInterruptedText";

                /// <summary>
                /// Text key for TimeConfigurationText.
                /// </summary>
                public const string TimeConfigurationText = "OverviewMigrationTimeConfigurationText";

                /// <summary>
                /// Text key for ExcludedDocumentsText.
                /// </summary>
                public const string ExcludedDocumentsText = "OverviewMigrationExcludedDocumentsText";

                /// <summary>
                /// Text key for ChangedDocumentsText.
                /// </summary>
                public const string ChangedDocumentsText = "OverviewMigrationChangedDocumentsText";
            }

            /// <summary>
            /// Provides the resource keys for the requirements view.
            /// </summary>
            public static class RequirementsOverviewView {
                /// <summary>
                /// Text key for CaptionText.
                /// </summary>
                public const string CaptionText = "OverviewRequirementsCaptionText";

                /// <summary>
                /// Text key for InspectionsCompleteText.
                /// </summary>
                public const string InspectionsCompleteText = "OverviewRequirementsInspectionCompleteText";

                /// <summary>
                /// Text key for InspectionsIncompleteText.
                /// </summary>
                public const string InspectionsIncompleteText = "OverviewRequirementsInspectionIncompleteText";

                /// <summary>
                /// Text key for InspectionsSingleIncompleteText.
                /// </summary>
                public const string InspectionsSingleIncompleteText = "OverviewRequirementsInspectionSingleIncompleteText";

                /// <summary>
                /// Text key for CompleteText.
                /// </summary>
                public const string CompleteText = "OverviewRequirementsCompleteText";

                /// <summary>
                /// Text key for ErrorText.
                /// </summary>
                public const string ErrorText = "OverviewRequirementsErrorText";

                /// <summary>
                /// Text key for HintsTextComplete.
                /// </summary>
                public const string HintsTextComplete = "OverviewRequirementsHintsCompleteText";

                /// <summary>
                /// Text key for HintsTextIncomplete.
                /// </summary>
                public const string HintsTextIncomplete = "OverviewRequirementsHintsIncompleteText";

                /// <summary>
                /// Text key for HintsTextSingleIncomplete.
                /// </summary>
                public const string HintsTextSingleIncomplete = "OverviewRequirementsHintsSingleIncompleteText";

                /// <summary>
                /// Text key for AccessProtectionCompleteText.
                /// </summary>
                public const string AccessProtectionCompleteText =
                    "OverviewRequirementsAccessProtectionCompleteText";

                /// <summary>
                /// Text key for AccessProtectionIncompleteText.
                /// </summary>
                public const string AccessProtectionIncompleteText =
                    "OverviewRequirementsAccessProtectionIncompleteText";

                /// <summary>
                /// Text key for InitialText.
                /// </summary>
                public const string InitialText = "OverviewRequirementsInitialText";

                /// <summary>
                /// Text key for DataQualityIncompleteText.
                /// </summary>
                public const string DataQualityIncompleteText = "OverviewRequirementsDataQualityIncompleteText";

                /// <summary>
                /// Text key for DataQualityCompleteText.
                /// </summary>
                public const string DataQualityCompleteText = "OverviewRequirementsDataQualityCompleteText";
            }
        }

        /// <summary>
        /// Provides the resource keys for the PostMigrationWork view.
        /// </summary>
        public static class PostMigrationWorkView {
            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "PostMigrationWorkViewCaptionText";

            /// <summary>
            /// Text key for RequiredTabText
            /// </summary>
            public const string RequiredTabText = "PostMigrationWorkViewRequiredTabText";

            /// <summary>
            /// Text key for OptionalTabText
            /// </summary>
            public const string OptionalTabText = "PostMigrationWorkViewOptionalTabText";

            /// <summary>
            /// Text key for ButtonOpenActivateDmsText
            /// </summary>
            public const string ButtonOpenActivateDmsText = "PostMigrationWorkViewButtonOpenActivateDmsText";

            /// <summary>
            /// Provides the resource keys for the RequiredPostMigrationWork view.
            /// </summary>
            public static class RequiredPostMigrationWorkView {
                /// <summary>
                /// Image for the warning.
                /// </summary>
                public const string WarningIcon = "FI_Warnung_ImageIcon";
            }
        }

        /// <summary>
        /// Provides the resource keys for the requirements progress view.
        /// </summary>
        public static class RequirementsProgressView {
            /// <summary>
            /// Text key for TopHintText.
            /// </summary>
            public const string TopHintText = "RequirementsProgressViewTopHintText";

            /// <summary>
            /// Text key for RequirementCheckDataQuality.
            /// </summary>
            public const string RequirementCheckDataQuality = "RequirementsProgressViewRequirementCheckDataQuality";

            /// <summary>
            /// Text key for RequirementCheckDataPath.
            /// </summary>
            public const string RequirementCheckDataPath = "RequirementsProgressViewRequirementCheckDataPath";

            /// <summary>
            /// Text key for RequirementDokorgIsStarted.
            /// </summary>
            public const string RequirementDokorgIsStarted = "RequirementsProgressViewRequirementDokorgIsStarted";

            /// <summary>
            /// Text key for RequirementDmsClassicVersion.
            /// </summary>
            public const string RequirementDmsClassicVersion = "RequirementsProgressViewRequirementDmsClassicVersion";

            /// <summary>
            /// Text key for RequirementAclRights.
            /// </summary>
            public const string RequirementAclRights = "RequirementsProgressViewRequirementAclRights";

            /// <summary>
            /// Text key for RequirementAreasDmsClassic.
            /// </summary>
            public const string RequirementAreasDmsClassic = "RequirementsProgressViewRequirementAreasDmsClassic";

            /// <summary>
            /// Text key for RequirementUserHasAdminRights.
            /// </summary>
            public const string RequirementUserHasAdminRights = "RequirementsProgressViewRequirementUserHasAdminRights";

            /// <summary>
            /// Text key for RequirementDefectMedias.
            /// </summary>
            public const string RequirementDefectMedias = "RequirementsProgressViewRequirementDefectMedias";

            /// <summary>
            /// Text key for RequirementDiskSpace.
            /// </summary>
            public const string RequirementDiskSpace = "RequirementsProgressViewRequirementDiskSpace";

            /// <summary>
            /// Text key for RequirementGroups.
            /// </summary>
            public const string RequirementGroups = "RequirementsProgressViewRequirementGroups";

            /// <summary>
            /// Text key for RequirementIsBrvHauptadmin
            /// </summary>
            public const string RequirementIsBrvHauptadmin = "RequirementsProgressViewRequirementIsBrvHauptadmin";

            /// <summary>
            /// Text key for RequirementAclRules
            /// </summary>
            public const string RequirementAclRules = "RequirementsProgressViewRequirementAclRules";

            /// <summary>
            /// Text key for RequirementDocumentAcls
            /// </summary>
            public const string RequirementDocumentAcls = "RequirementsProgressViewRequirementDocumentAcls";

            /// <summary>
            /// Text key for RequirementSystemWideImportPath
            /// </summary>
            public const string RequirementSystemWideImportPath = "RequirementsProgressViewRequirementSystemWideImportPath";

            /// <summary>
            /// Text key for RequirementUserSynchronized
            /// </summary>
            public const string RequirementUserSynchronized = "RequirementsProgressViewRequirementUserSynchronized";

            /// <summary>
            /// Text key for RequirementMailDokIdInArchive
            /// </summary>
            public const string RequirementMailDokIdInArchive =
                "RequirementsProgressViewRequirementMailDokIdInArchive";

            /// <summary>
            /// Text key for RequirementEmaVersion
            /// </summary>
            public const string RequirementEmaVersion = "RequirementsProgressViewRequirmentEmaVersion";

            /// <summary>
            /// Text key for MailRetrieveService
            /// </summary>
            public const string RequirmentsMailRetrieveService =
                "RequirementsProgressViewRequirmentsMailRetrieveService";

            /// <summary>
            /// Text key for RequirementCheckDocumentsWithAkte
            /// </summary>
            public const string RequirementCheckDocumentsWithAkte =
                "RequirementsProgressViewRequirementCheckDocumentsWithAkte";

            /// <summary>
            /// Text key for RequirementAreasDmsClassicCount
            /// </summary>
            public const string RequirementAreasDmsClassicCount = "RequirementsProgressViewRequirementCheckAreasDmsClassicCount";
        }

        /// <summary>
        /// Provides the resource keys for the requirements views.
        /// </summary>
        public static class RequirementsView {
            /// <summary>
            /// Text key for CaptionText
            /// </summary>
            public const string CaptionText = "RequirementsCaptionText";

            /// <summary>
            /// Text key for DataQualityTabText
            /// </summary>
            public const string DataQualityTabText = "RequirementsDataQualityTabText";

            /// <summary>
            /// Text key for HintsTabText
            /// </summary>
            public const string HintsTabText = "RequirementsHintsTabText";

            /// <summary>
            /// Text key for InspectionTabText
            /// </summary>
            public const string InspectionTabText = "RequirementsInspectionTabText";

            /// <summary>
            /// Text key for AccessProtectionTabText
            /// </summary>
            public const string AccessProtectionTabText = "RequirementsAccessProtectionTabText";

            /// <summary>
            /// Text key for ButtonOpenMigrationText
            /// </summary>
            public const string ButtonOpenMigrationText = "RequirementsViewButtonOpenMigrationText";

            /// <summary>
            /// Provides the resource keys for the access protection view.
            /// </summary>
            public static class AccessProtectionView {
                /// <summary>
                /// Text key for DescriptionText
                /// </summary>
                public const string DescriptionText = "RequirementsAccessProtectionDescriptionText";

                /// <summary>
                /// Text key for CaptionAllRequirementsNotFulfilledText
                /// </summary>
                public const string CaptionAllRequirementsNotFulfilledText =
                    "RequirementsAccessProtectionCaptionAllRequirementsNotFulfilledText";

                /// <summary>
                /// Text key for HintAccessProtectionText
                /// </summary>
                public const string HintAccessProtectionText = "RequirementsAccessProtectionHintAccessProtectionText";

                /// <summary>
                /// Text key for DoNotShowInformationAgainText
                /// </summary>
                public const string DoNotShowInformationAgainText =
                    "RequirementsAccessProtectionDoNotShowInformationAgainText";

                /// <summary>
                /// Text key for DoNotShowInformationAgainButtonText
                /// </summary>
                public const string DoNotShowInformationAgainButtonText =
                    "RequirementsAccessProtectionDoNotShowInformationAgainButtonText";

                /// <summary>
                /// Text key for ClientProtectionCheckBoxText
                /// </summary>
                public const string ClientProtectionCheckBoxText =
                    "RequirementsAccessProtectionClientProtectionCheckBoxText";

                /// <summary>
                /// Text key for ExportTransferFolderProtectionCheckBoxText
                /// </summary>
                public const string ExportTransferFolderProtectionCheckBoxText =
                    "RequirementsAccessProtectionExportTransferFolderProtectionCheckBoxText";

                /// <summary>
                /// Text key for CaptionTransferArpText
                /// </summary>
                public const string CaptionTransferArpText = "RequirementsAccessProtectionCaptionTransferArpText";

                /// <summary>
                /// Text key for CaptionClientProtection
                /// </summary>
                public const string CaptionClientProtectionText =
                    "RequirementsAccessProtectionCaptionClientProtectionText";

                /// <summary>
                /// Text key for TransferArpHintText
                /// </summary>
                public const string TransferArpHintText = "RequirementsAccessProtectionTransferArpHintText";

                /// <summary>
                /// Text key for TransferArpHintWithoutLicenseText
                /// </summary>
                public const string TransferArpHintWithoutLicenseText =
                    "RequirementsAccessProtectionTransferArpHintWithoutLicenseText";

                /// <summary>
                /// Text key for TransferArpHintSuccessfulText
                /// </summary>
                public const string TransferArpHintSuccessfulText =
                    "RequirementsAccessProtectionTransferArpHintSuccessfulText";

                /// <summary>
                ///     TransferArpWarningText
                /// </summary>
                public const string TransferArpWarningText = "RequirementsAccessProtectionTransferArpWarningText";

                /// <summary>
                ///     TransferArpWarning2Text
                /// </summary>
                public const string TransferArpWarning2Text = "RequirementsAccessProtectionTransferArpWarning2Text";

                /// <summary>
                /// Text key for HintAfterStructuralDataMigrationText
                /// </summary>
                public const string HintAfterStructuralDataMigrationText =
                    "RequirementsAccessProtectionHintAfterStructuralDataMigrationText";

                /// <summary>
                /// Text key for HintAfterStructuralDataMigrationWhenAktenIsVisibleText
                /// </summary>
                public const string HintAfterStructuralDataMigrationWhenAktenIsVisibleText =
                    "RequirementsAccessProtectionHintAfterStructuralDataMigrationWhenAktenIsVisibleText";

                /// <summary>
                /// Text key for ButtonText
                /// </summary>
                public const string ButtonText = "RequirementsAccessProtectionButtonText";

                /// <summary>
                /// Text key for ArpProtectionOverviewHintText
                /// </summary>
                public const string ArpProtectionOverviewHintText =
                    "RequirementsAccessProtectionArpProtectionOverviewHintText";

                /// <summary>
                /// Text key for ClientProtectionHintText
                /// </summary>
                public const string ClientProtectionHintText =
                    "RequirementsAccessProtectionClientProtectionHintText";

                /// <summary>
                /// Text key for OpenClientProtectionButtonText
                /// </summary>
                public const string OpenClientProtectionButtonText =
                    "RequirementsAccessProtectionOpenClientProtectionButtonText";

                /// <summary>
                /// Text key for ArpProtectionCheckBoxText
                /// </summary>
                public const string ArpProtectionCheckBoxText =
                    "RequirementsAccessProtectionArpProtectionCheckBoxText";

                /// <summary>
                /// Text key for DocumentProtectionCaptionText
                /// </summary>
                public const string DocumentProtectionCaptionText =
                    "RequirementsAccessProtectionDocumentProtectionCaptionText";

                /// <summary>
                /// Text key for DocumentProtectionText
                /// </summary>
                public const string DocumentProtectionText = "RequirementsAccessProtectionDocumentProtectionText";

                /// <summary>
                /// Text key for DocumentProtectionCheckBoxText
                /// </summary>
                public const string DocumentProtectionCheckBoxText = "DocumentProtectionCheckBoxText";

                /// <summary>
                /// Text key for LawyerFileProtectionCaptionText
                /// </summary>
                public const string LawyerFileProtectionCaptionText =
                    "RequirementsAccessProtectionLawyerFileProtectionCaptionText";

                /// <summary>
                /// Text key for LawyerFileProtectionText
                /// </summary>
                public const string LawyerFileProtectionText = "RequirementsAccessProtectionLawyerFileProtectionText";

                /// <summary>
                /// Text key for LawyerFileProtectionCheckBoxText
                /// </summary>
                public const string LawyerFileProtectionCheckBoxText =
                    "RequirementsAccessProtectionLawyerFileProtectionCheckBoxText";

                /// <summary>
                /// Text key for ArpIsImportedSuccessfully
                /// </summary>
                public const string ArpIsImportedSuccessfullyText =
                    "RequirementsAccessProtectionArpIsImportedSuccessfully";

            }

            /// <summary>
            /// Provides the resource keys for the data quality view and its items.
            /// </summary>
            public static class DataQuality {
                /// <summary>
                /// Text key for ErrorText
                /// </summary>
                public const string ErrorText = "RequirementsDataQualityErrorText";

                /// <summary>
                /// Text key for WarningSummaryText
                /// </summary>
                public const string WarningSummaryText = "RequirementsDataQualityWarningSummaryText";

                /// <summary>
                /// Text key for NecessaryWarningsText
                /// </summary>
                public const string NecessaryWarningsText = "RequirementsDataQualityNecessaryWarningsText";

                /// <summary>
                /// Text key for RecommendedWarningsText
                /// </summary>
                public const string RecommendedWarningsText = "RequirementsDataQualityRecommendedWarningsText";

                /// <summary>
                /// Text key for WarningStammdatenText
                /// </summary>
                public const string WarningStammdatenText = "RequirementsDataQualityWarningStammdatenText";

                /// <summary>
                /// Text key for WarningArpText
                /// </summary>
                public const string WarningArpText = "RequirementsDataQualityWarningArpText";

                /// <summary>
                /// Text key for WarningErledigerText
                /// </summary>
                public const string WarningErledigerText = "RequirementsDataQualityWarningErledigerText";

                /// <summary>
                /// Text key for WarningVmText
                /// </summary>
                public const string WarningVmText = "RequirementsDataQualityWarningVmText";

                /// <summary>
                /// Text key for WarningVjText
                /// </summary>
                public const string WarningVjText = "RequirementsDataQualityWarningVjText";

                /// <summary>
                /// Text key for WarningStatusText
                /// </summary>
                public const string WarningStatusText = "RequirementsDataQualityWarningStatusText";

                /// <summary>
                /// Text key for WarningDeletedMandantDataText
                /// </summary>
                public const string WarningDeletedMandantDataText = "RequirementsDataQualityWarningDeletedMandantDataText";

                /// <summary>
                /// Text key for SuccessText
                /// </summary>
                public const string SuccessText = "RequirementsDataQualitySuccessText";

                /// <summary>
                /// Text key for InstructionErrorText
                /// </summary>
                public const string InstructionErrorText = "RequirementsDataQualityInstructionErrorText";

                /// <summary>
                /// Text key for InstructionWarningText
                /// </summary>
                public const string InstructionWarningText = "RequirementsDataQualityInstructionWarningText";

                /// <summary>
                /// Text key for OpenDqToolButtonText
                /// </summary>
                public const string OpenDqToolButtonText = "RequirementsDataQualityOpenDqToolButtonText";

                /// <summary>
                /// Text key for UpdateDataQualityButtonText
                /// </summary>
                public const string UpdateDataQualityButtonText = "RequirementsDataQualityUpdateDataQualityButtonText";

                /// <summary>
                /// Text key for UpdateDataQualityLabelText
                /// </summary>
                public const string UpdateDataQualityLabelText = "RequirementsDataQualityUpdateDataQualityLabelText";

                /// <summary>
                /// Text key for ResultUpdateFailedText
                /// </summary>
                public const string ResultUpdateFailedText = "RequirementsDataQualityResultUpdateFailedText";

                /// <summary>
                /// Text key for InstructionUpdateFailedText
                /// </summary>
                public const string InstructionUpdateFailedText = "RequirementsDataQualityInstructionUpdateFailedText";

                /// <summary>
                /// Text key for DataQualityDetailsTopHintText
                /// </summary>
                public const string DataQualityDetailsTopHintText = "RequirementsDataQualityDetailsTopHintText";

                /// <summary>
                /// Text key for DataQualityDetailsAutoDataAnalysisHeadlineText
                /// </summary>
                public const string DataQualityDetailsAutoDataAnalysisHeadlineText =
                    "RequirementsDataQualityDetailsAutoDataAnalysisHeadlineText";

                /// <summary>
                /// Text key for DataQualityDetailsManualDataClearingHeadlineText
                /// </summary>
                public const string DataQualityDetailsManualDataClearingHeadlineText =
                    "RequirementsDataQualityDetailsManualDataClearingHeadlineText";

                /// <summary>
                /// Text key for DataQualityDetailsAutoDataAnalysisText
                /// </summary>
                public const string DataQualityDetailsAutoDataAnalysisText =
                    "RequirementsDataQualityDetailsAutoDataAnalysisText";

                /// <summary>
                /// Text key for DataQualityDetailsManualDataClearingText
                /// </summary>
                public const string DataQualityDetailsManualDataClearingText =
                    "RequirementsDataQualityDetailsManualDataClearingText";

                /// <summary>
                /// Text key for DataQualityDetailsExample1Text
                /// </summary>
                public const string DataQualityDetailsExample1Text = "RequirementsDataQualityDetailsExample1Text";

                /// <summary>
                /// Text key for DataQualityDetailsExample2Text
                /// </summary>
                public const string DataQualityDetailsExample2Text = "RequirementsDataQualityDetailsExample2Text";

                /// <summary>
                /// The image key for the DQ Tool
                /// </summary>
                public const string DqToolImage = "FI_Datei_Besen_ImageIcon";
            }

            /// <summary>
            /// Provides the resource keys for the details view of a specific Hint.
            /// </summary>
            public static class HintsView {
                /// <summary>
                /// Text key for DetailsCaptionText
                /// </summary>
                public const string DetailsCaptionText = "RequirementsHintsDetailsCaptionText";
            }

            /// <summary>
            /// Provides the resource keys for the Inspection view.
            /// </summary>
            public static class InspectionView {
                /// <summary>
                /// Text key for SuccessfulCaptionText
                /// </summary>
                public const string SuccessfulCaptionText = "RequirementsInspectionSuccessfulCaptionText";

                /// <summary>
                /// Text key for FailedCaptionText
                /// </summary>
                public const string FailedCaptionText = "RequirementsInspectionFailedCaptionText";

                /// <summary>
                /// Text key for UpdateInspectionButtonText
                /// </summary>
                public const string UpdateInspectionButtonText = "RequirementsInspectionUpdateInspectionButtonText";

                /// <summary>
                /// Text key for ExceptionPrefixText
                /// </summary>
                public const string ExceptionPrefixText = "RequirementsInspectionExceptionPrefixText";
            }
        }

        /// <summary>
        /// Provides the resource keys for the ResetExportDialog.
        /// </summary>
        public static class ResetExportDialog {
            /// <summary>
            /// Text key for WindowTitleText
            /// </summary>
            public const string WindowTitleText = "ResetExportDialogTitleText";

            /// <summary>
            /// Text key for HeadLineText
            /// </summary>
            public const string HeadLineText = "ResetExportDialogHeadLineText";

            /// <summary>
            /// Text key for TopHintText
            /// </summary>
            public const string TopHintText = "ResetExportDialogTopHintText";

            /// <summary>
            /// Text key for WarningText
            /// </summary>
            public const string WarningText = "ResetExportDialogWarningText";

            /// <summary>
            /// Text key for ResetExportQuestionText
            /// </summary>
            public const string ResetExportQuestionText = "ResetExportDialogResetExportQuestionText";

            /// <summary>
            /// Text key for AdditionalConfirmationHeadLineText
            /// </summary>
            public const string AdditionalConfirmationHeadLineText = "ResetExportDialogAdditionalConfirmationHeadLineText";

            /// <summary>
            /// Text key for AdditionalConfirmationTopHintText
            /// </summary>
            public const string AdditionalConfirmationTopHintText = "ResetExportDialogAdditionalConfirmationTopHintText";

            /// <summary>
            /// Text key for AdditionalConfirmationResetExportQuestionText
            /// </summary>
            public const string AdditionalConfirmationResetExportQuestionText
                = "ResetExportDialogAdditionalConfirmationResetExportQuestionText";
        }

        /// <summary>
        /// Provides the resource keys for the texts.
        /// </summary>
        public static class Texts {
            /// <summary>
            /// Text key for Hints.
            /// </summary>
            public const string Hints = "PeldeRel_Migration_Hints_Texts";

            /// <summary>
            /// Text key for Inspections.
            /// </summary>
            public const string Inspections = "PeldeRel_Migration_Inspections_Texts";

            /// <summary>
            /// Text key for MigrationErrors.
            /// </summary>
            public const string MigrationErrors = "PeldeRel_Migration_Errors_Texts";

            /// <summary>
            /// Text key for RequiredPostMigrationWork.
            /// </summary>
            public const string RequiredPostMigrationWork = "PeldeRel_Migration_RequiredPostWork_Texts";

            /// <summary>
            /// Text key for OptionalPostMigrationWorks.
            /// </summary>
            public const string OptionalPostMigrationWorks = "PeldeRel_Migration_OptionalPostMigrationWorks_Texts";

            /// <summary>
            /// Text key for DialogCloseText
            /// </summary>
            public const string DialogCloseText = "DialogCloseText";

            /// <summary>
            /// Text key for DialogCancelText
            /// </summary>
            public const string DialogCancelText = "DialogCancelText";

            /// <summary>
            /// Text key for DialogOkText
            /// </summary>
            public const string DialogOkText = "DialogOkText";

            /// <summary>
            /// Text key for DialogYesText
            /// </summary>
            public const string DialogYesText = "DialogYesText";

            /// <summary>
            /// Text key for DialogNoText
            /// </summary>
            public const string DialogNoText = "DialogNoText";

            /// <summary>
            /// Text key for DialogStartMigrationText
            /// </summary>
            public const string DialogStartMigrationText = "DialogStartMigrationText";

            /// <summary>
            /// Text key for CollapsiblePanelCaptionCollapsedText
            /// </summary>
            public const string CollapsiblePanelCaptionCollapsedText = "CollapsiblePanelCaptionCollapsedText";

            /// <summary>
            /// Text key for ShowOverviewText
            /// </summary>
            public const string ButtonShowOverviewText = "ButtonShowOverviewText";

            /// <summary>
            /// Text key for ResetExportText
            /// </summary>
            public const string DialogResetExportText = "DialogResetExportText";
        }
    }
}
