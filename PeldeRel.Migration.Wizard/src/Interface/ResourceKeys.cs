/*
 * Gathers the string names under which the wizard's texts and images are stored. They are public
 * constants grouped into nested static classes, one per screen, dialog or list, so callers write a
 * path such as ResourceKeys.MigrationView.StatusTabText instead of a bare string. There are no
 * methods, no mutable state and no call order to keep: each member is a compile-time constant that
 * other code hands to the resource lookup. The string value, not the member name, is what has to
 * match an entry in the resource store. Values follow no single naming pattern, and several
 * members in different groups share one value and so resolve to one entry.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Being static, the class can neither be instantiated nor derived from, and its constants are
    /// reached only through the type name. Because every member is const, the compiler copies each
    /// value into every assembly that references it, so an assembly built against an older value
    /// keeps using the old key until it is rebuilt. Const strings can also serve as switch case
    /// labels and as attribute arguments, which static readonly fields cannot.
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Keys at this top level serve pages in general rather than one view, and each value here
        /// equals its member name. Renaming a member is a pure code change, but editing its value
        /// points every user at a different resource entry, which must then exist under that exact
        /// name.
        /// </summary>
        public const string ButtonBackToOverviewText = "ButtonBackToOverviewText";

        public const string ButtonPreviousPageText = "ButtonPreviousPageText";

        /// <summary>
        /// Two distinct entries for the next-page button, MoveOn here and Later below, so the two
        /// wordings are edited separately; neither value is formed from the other.
        /// </summary>
        public const string ButtonNextPageMoveOnText = "ButtonNextPageMoveOnText";

        public const string ButtonNextPageLaterText = "ButtonNextPageLaterText";

        public const string ButtonStartMigrationText = "ButtonStartMigrationText";

        /// <summary>
        /// Start, pause and continue each come in a plain and a Planned form with separate entries.
        /// The Planned form inserts the word inside the value rather than appending it, so it
        /// cannot be derived by adding a suffix to the plain key.
        /// </summary>
        public const string ButtonStartPlannedMigrationText = "ButtonStartPlannedMigrationText";

        public const string ButtonPausePlannedMigrationText = "ButtonPausePlannedMigrationText";

        public const string ButtonPauseMigrationText = "ButtonPauseMigrationText";

        /// <summary>
        /// A third pause entry beside the plain and Planned forms, with text of its own; the three
        /// pause keys share no value.
        /// </summary>
        public const string ButtonPauseMigrationRequestedText = "ButtonPauseMigrationRequestedText";

        public const string ButtonContinueMigrationText = "ButtonContinueMigrationText";

        public const string ButtonContinuePlannedMigrationText = "ButtonContinuePlannedMigrationText";

        /// <summary>
        /// Change and discard for the time configuration are a pair of separate entries, so editing
        /// one wording leaves the other untouched.
        /// </summary>
        public const string ButtonChangeTimeConfigurationText = "ButtonChangeTimeConfigurationText";

        public const string ButtonDiscardTimeConfigurationChangesText = "ButtonDiscardTimeConfigurationChangesText";

        public const string ButtonCloseApplicationText = "ButtonCloseApplicationText";

        public const string ButtonOpenMigrationStateText = "ButtonOpenMigrationStateText";

        /// <summary>
        /// UserLabel and DataPathLabel end in Label rather than Text, in both the member name and
        /// the value, so they have to be used by their exact value and not by the Text-suffix
        /// pattern most other keys follow.
        /// </summary>
        public const string UserLabel = "UserLabel";

        public const string DataPathLabel = "DataPathLabel";

        public const string WaitDialogText = "WaitDialogText";

        /// <summary>
        /// Keys for the document access list: title, caption, hints, instructions, two instruction
        /// buttons and column headers. Most values repeat the class name as prefix, but TitleText
        /// and both button keys are shared with other groups, so editing those entries also changes
        /// the other screens that use them.
        /// </summary>
        public static class AclDocumentListView
        {
            /// <summary>
            /// Same value as AclListView.Arp.TitleText and AclListView.Client.TitleText. All three
            /// constants resolve to one entry, and the three titles can only differ if the values
            /// are split apart.
            /// </summary>
            public const string TitleText = "AclListViewTitleText";

            /// <summary>
            /// Caption, top hint and instruction each have a plain entry and a WhenBrvIsDisabled
            /// entry. The two are separate resources, so wording changed in one form is not carried
            /// over to the other.
            /// </summary>
            public const string CaptionText = "AclDocumentListViewCaptionText";

            public const string CaptionWhenBrvIsDisabledText = "AclDocumentListViewCaptionWhenBrvIsDisabledText";

            public const string TopHintText = "AclDocumentListViewTopHintText";

            public const string TopHintWhenBrvIsDisabledText = "AclDocumentListViewTopHintWhenBrvIsDisabledText";

            public const string InstructionBottomText = "AclDocumentListViewInstructionBottomText";

            public const string InstructionWhenBrvIsDisabledText = "AclDocumentListViewInstructionWhenBrvIsDisabledText";

            /// <summary>
            /// Both instruction button values are reused verbatim by
            /// LawyerFileListView.InstructionBottomButton1Text and InstructionBottomButton2Text, so
            /// the buttons on both lists share one pair of entries.
            /// </summary>
            public const string InstructionBottomButton1Text = "AclDocumentListViewInstructionBottomButton1Text";

            public const string InstructionBottomButton2Text = "AclDocumentListViewInstructionBottomButton2Text";

            public const string ColumnSecurityAreaText = "AclDocumentListViewColumnSecurityAreaText";

            public const string ColumnSecurityAreaWhenBrsIsDisabledText = "AclDocumentListViewColumnSecurityAreaWhenBrsIsDisabledText";

            public const string ColumnAclText = "AclDocumentListViewColumnAclText";

            public const string ColumnDescriptionText = "AclDocumentListViewColumnDescriptionText";

            /// <summary>
            /// Despite the matching member name, this value differs from
            /// AclListView.ColumnAclMemberText, so the member columns of the two lists draw on two
            /// independent entries.
            /// </summary>
            public const string ColumnAclMemberText = "AclDocumentListViewColumnAclMemberText";
            public const string ColumnAclRightsText = "AclDocumentListViewColumnAclRightsText";
        }

        /// <summary>
        /// Column headers and instruction buttons at this level carry no Arp or Client qualifier.
        /// The nested Arp and Client classes each hold their own caption and instruction entries
        /// and share one title entry.
        /// </summary>
        public static class AclListView
        {
            public const string InstructionButton1Text = "AclListViewInstructionButton1Text";

            public const string InstructionButton2Text = "AclListViewInstructionButton2Text";

            public const string ColumnNameText = "AclListViewColumnNameText";

            public const string ColumnDescriptionText = "AclListViewColumnDescriptionText";

            public const string ColumnRightsText = "AclListViewColumnRightsText";

            public const string ColumnDomainText = "AclListViewColumnDomainText";

            public const string ColumnDestDomainText = "AclListViewColumnDestDomainText";

            public const string ColumnDestDmsDomainText = "AclListViewColumnDestDmsDomainText";

            /// <summary>
            /// The value drops the Acl part that the member name carries, so search for the exact
            /// value when locating the entry.
            /// </summary>
            public const string ColumnAclMemberText = "AclListViewColumnMemberText";

            public const string ColumnAssignmentText = "AclListViewColumnAssignmentText";

            /// <summary>
            /// The only key in this group whose name and value end in Changer rather than Text.
            /// </summary>
            public const string ColumnDestDomainChanger = "AclListViewColumnDestDomainChanger";

            /// <summary>
            /// Caption and instruction entries for the Arp form of the list. TitleText points at
            /// the same shared title entry as the other two groups, and the instruction again has a
            /// separate WhenBrvIsDisabled entry.
            /// </summary>
            public static class Arp
            {
                public const string TitleText = "AclListViewTitleText";

                public const string CaptionText = "AclListViewArpCaptionText";

                public const string InstructionText = "AclListViewArpInstructionText";

                public const string InstructionWhenBrvIsDisabledText = "AclListViewArpInstructionWhenBrvIsDisabledText";
            }

            /// <summary>
            /// CaptionText and InstructionText each have a second entry whose value is the first
            /// with 1 appended, for example AclListViewClientCaptionText and
            /// AclListViewClientCaptionText1. Both members of a pair are independent resources, and
            /// TitleText is the shared title entry.
            /// </summary>
            public static class Client
            {
                public const string TitleText = "AclListViewTitleText";

                public const string CaptionText = "AclListViewClientCaptionText";

                public const string CaptionText1 = "AclListViewClientCaptionText1";

                public const string InstructionText = "AclListViewClientInstructionText";
                public const string InstructionText1 = "AclListViewClientInstructionText1";

                public const string InstructionWhenBrvIsDisabledText = "AclListViewClientInstructionWhenBrvIsDisabledText";
            }
        }

        /// <summary>
        /// Values in this group start with ActivateDmsGroup rather than with the class name.
        /// Headline and instruction come in four matching sets named Error, Success, Ignored and
        /// Manual, each a separate pair of entries, so a new set needs both a headline key and an
        /// instruction key.
        /// </summary>
        public static class ActivatePeldeRelGroupView
        {
            /// <summary>
            /// Unlike its siblings, this value has no Text suffix: ActivateDmsGroupWindowTitle.
            /// </summary>
            public const string WindowTitleText = "ActivateDmsGroupWindowTitle";

            /// <summary>
            /// Ignore and Include are two separate button entries with their own wording.
            /// </summary>
            public const string IgnoreButtonText = "ActivateDmsGroupIgnoreButtonText";

            public const string IncludeButtonText = "ActivateDmsGroupIncludeButtonText";

            public const string HeadlineErrorText = "ActivateDmsGroupHeadlineErrorText";

            public const string HeadlineSuccessText = "ActivateDmsGroupHeadlineSuccessText";

            public const string HeadlineIgnoredText = "ActivateDmsGroupHeadlineIgnoredText";

            public const string HeadlineManualText = "ActivateDmsGroupHeadlineManualText";

            public const string InstructionErrorText = "ActivateDmsGroupInstructionErrorText";

            public const string InstructionSuccessText = "ActivateDmsGroupInstructionSuccessText";

            public const string InstructionIgnoredText = "ActivateDmsGroupInstructionIgnoredText";

            public const string InstructionManualText = "ActivateDmsGroupInstructionManualText";
        }

        /// <summary>
        /// Values here mostly start with ActivateDms. The exceptions are CaptionText, which uses
        /// ActivateDmsView, and IsPeldeRelActivated, which starts with IsPeldeRel. The full
        /// class name never appears as a prefix.
        /// </summary>
        public static class ActivatePeldeRelView
        {
            public const string CaptionText = "ActivateDmsViewCaptionText";

            public const string HintAboveHeadlineDeltaMigrationSuccessfulText = "ActivateDmsHintAboveHeadlineDeltaMigrationSuccessfulText";

            public const string ActivateDmsTabText = "ActivateDmsTabText";

            public const string HeadlineText = "ActivateDmsHeadlineText";

            public const string CheckIfActivationIsPossibleHeadlineText = "ActivateDmsCheckIfActivationIsPossibleHeadlineText";

            public const string CheckMigrationResultDetailText = "ActivateDmsCheckMigrationResultDetailText";

            public const string CheckMigrationResultHeadlineText = "ActivateDmsCheckMigrationResultHeadlineText";

            public const string MachineOverviewHintText = "ActivateDmsMachineOverviewHintText";

            public const string OpenGroupListButtonText = "ActivateDmsOpenGroupListButtonText";

            /// <summary>
            /// Five states, Waiting, Manual, Error, Success and Ignore, each have a Single and a
            /// Multiple entry, ten in all. The two forms are separate resources, so singular and
            /// plural wording are edited independently.
            /// </summary>
            public const string WaitingStateSingleText = "ActivateDmsWaitingStateSingleText";

            public const string WaitingStateMultipleText = "ActivateDmsWaitingStateMultipleText";

            public const string ManualStateSingleText = "ActivateDmsManualStateSingleText";

            public const string ManualStateMultipleText = "ActivateDmsManualStateMultipleText";

            public const string ErrorStateSingleText = "ActivateDmsErrorStateSingleText";

            public const string ErrorStateMultipleText = "ActivateDmsErrorStateMultipleText";

            public const string SuccessStateSingleText = "ActivateDmsSuccessStateSingleText";

            public const string SuccessStateMultipleText = "ActivateDmsSuccessStateMultipleText";

            public const string IgnoreStateSingleText = "ActivateDmsIgnoreStateSingleText";

            public const string IgnoreStateMultipleText = "ActivateDmsIgnoreStateMultipleText";

            /// <summary>
            /// The member name lacks the Text suffix that its value IsPeldeRelActivatedText
            /// carries.
            /// </summary>
            public const string IsPeldeRelActivated = "IsPeldeRelActivatedText";
        }

        /// <summary>
        /// Each value here is the class name followed by the member name, for example
        /// ActiveDmsClassicUsersViewColumnSystemText, the plainest pattern in this catalogue. The
        /// three column keys give the user name, full user name and system headers.
        /// </summary>
        public static class ActiveDmsClassicUsersView
        {
            public const string WindowTitleText = "ActiveDmsClassicUsersViewWindowTitleText";

            public const string CaptionText = "ActiveDmsClassicUsersViewCaptionText";

            public const string TopHintText = "ActiveDmsClassicUsersViewTopHintText";

            public const string InstructionText = "ActiveDmsClassicUsersViewInstructionText";

            public const string ColumnUserNameText = "ActiveDmsClassicUsersViewColumnUserNameText";

            public const string ColumnFullUserNameText = "ActiveDmsClassicUsersViewColumnFullUserNameText";

            public const string ColumnSystemText = "ActiveDmsClassicUsersViewColumnSystemText";
        }

        /// <summary>
        /// Mirrors BeforeActivationPeldeRelView below, member for member: headline, description,
        /// a Unternehmen description and a button, each with its own entry.
        /// </summary>
        public static class AfterActivationPeldeRelView
        {
            public const string HeadlineText = "AfterActivationPeldeRelViewHeadlineText";

            public const string DescriptionText = "AfterActivationPeldeRelViewDescriptionText";

            /// <summary>
            /// The Unternehmen form is not the description value with a suffix. ForUnternehmen is
            /// inserted after AfterActivationPeldeRel, giving
            /// AfterActivationPeldeRelForUnternehmenViewDescriptionText, so it must be looked up
            /// by this exact value.
            /// </summary>
            public const string DescriptionUnternehmenText = "AfterActivationPeldeRelForUnternehmenViewDescriptionText";

            public const string ButtonText = "AfterActivationPeldeRelViewButtonText";
        }

        public static class BeforeActivationPeldeRelView
        {
            public const string HeadlineText = "BeforeActivationPeldeRelViewHeadlineText";

            public const string DescriptionText = "BeforeActivationPeldeRelViewDescriptionText";

            /// <summary>
            /// Same insertion as in the After group:
            /// BeforeActivationPeldeRelForUnternehmenViewDescriptionText, not DescriptionText
            /// plus a suffix.
            /// </summary>
            public const string DescriptionUnternehmenText = "BeforeActivationPeldeRelForUnternehmenViewDescriptionText";

            public const string ButtonText = "BeforeActivationPeldeRelViewButtonText";
        }

        /// <summary>
        /// Besides the plain TopHintText, the FolderNotMigrated top hint and instruction are
        /// entries of their own, so all three wordings are edited separately.
        /// </summary>
        public static class ChangedIndexDetails
        {
            public const string TitleText = "ChangedIndexDetailsTitleText";

            public const string CaptionText = "ChangedIndexDetailsCaptionText";

            public const string TopHintText = "ChangedIndexDetailsTopHintText";

            public const string TopHintFolderNotMigratedText = "ChangedIndexDetailsTopHintFolderNotMigratedText";

            public const string InstructionFolderNotMigratedText = "ChangedIndexDetailsInstructionFolderNotMigratedText";
        }

        /// <summary>
        /// Only a caption and a top hint; no title or instruction entries exist for this detail
        /// view.
        /// </summary>
        public static class ChangedStructureDetails
        {
            public const string CaptionText = "ChangedStructureDetailsCaptionText";

            public const string TopHintText = "ChangedStructureDetailsTopHintText";
        }

        /// <summary>
        /// Window title, two headlines, four document count labels (DmsClassic, Dms, Excluded and
        /// Missing), an error instruction and a help text, each value prefixed with the class name.
        /// Adding a further count needs a new key here.
        /// </summary>
        public static class CheckMigrationSummaryView
        {
            public const string WindowTitleText = "CheckMigrationSummaryViewWindowTitleText";

            public const string HeadlineText = "CheckMigrationSummaryViewHeadlineText";

            public const string HeadlineSummaryText = "CheckMigrationSummaryViewHeadlineSummaryText";

            public const string DocumentCountDmsClassicText = "CheckMigrationSummaryViewDocumentCountDmsClassicText";

            public const string DocumentCountDmsText = "CheckMigrationSummaryViewDocumentCountDmsText";

            public const string DocumentCountExcludedText = "CheckMigrationSummaryViewDocumentCountExcludedText";

            public const string DocumentCountMissingText = "CheckMigrationSummaryViewDocumentCountMissingText";

            public const string InstructionErrorText = "CheckMigrationSummaryViewInstructionErrorText";

            public const string GetHelpText = "CheckMigrationSummaryViewGetHelpText";
        }

        /// <summary>
        /// Value prefixes in this group vary: some start with ConfigureMigrationView, some with
        /// ConfigureMigration, some with Configure alone, and
        /// DocumentsMigrationDurationWithBreaksText has no prefix at all. For example,
        /// CaptionDurationDocuments maps to ConfigureMigrationDurationViewCaption, which neither
        /// repeats the member name nor ends in Text.
        /// </summary>
        public static class ConfigureMigrationView
        {
            public const string CaptionDocumentsCount = "ConfigureMigrationViewCaptionDocumentsCount";

            public const string CaptionDurationDocuments = "ConfigureMigrationDurationViewCaption";

            public const string CaptionMigrationProcedureText = "ConfigureMigrationCaptionMigrationProcedureText";

            public const string WorkDuringMigrationText = "ConfigureWorkDuringMigrationText";

            public const string NoConfigurationDuringMigrationText = "ConfigureMigrationViewNoConfigurationDuringMigrationText";

            /// <summary>
            /// As elsewhere, the Unternehmen variant inserts ForUnternehmen after
            /// ConfigureMigrationView instead of appending to the value of
            /// NoConfigurationDuringMigrationText.
            /// </summary>
            public const string NoConfigurationUnternehmenDuringMigrationText = "ConfigureMigrationViewForUnternehmenNoConfigurationDuringMigrationText";

            public const string ConfirmationText = "ConfigureMigrationConfirmationText";

            public const string InfoWindowsServicesText = "ConfigureMigrationInfoWindowsServicesText";

            /// <summary>
            /// MigrationDocumentsText maps to ConfigureMigrationViewCountToMigrationDocuments, a
            /// value with no Text suffix and a word order different from the member name.
            /// </summary>
            public const string MigrationDocumentsText = "ConfigureMigrationViewCountToMigrationDocuments";

            public const string DocumentsMigrationDurationText = "ConfigureDocumentsMigrationDurationText";

            /// <summary>
            /// The plain and WithBreaks duration texts are separate entries, and only the
            /// WithBreaks value omits the Configure prefix.
            /// </summary>
            public const string DocumentsMigrationDurationWithBreaksText = "DocumentsMigrationDurationWithBreaksText";

            public const string MigrationTimesCaptionText = "ConfigureMigrationTimesCaptionText";

            /// <summary>
            /// The NonStop and WithInterruptions radio-button labels are two separate entries, and
            /// the WithInterruptions value drops RadioButton from its name.
            /// </summary>
            public const string MigrationNonStopRadioButtonText = "ConfigureMigrationNonStopRadioButtonText";

            /// <summary>
            /// Two warning entries, nightly backup and inactivity, with different prefixes:
            /// ConfigureWarning and ConfigureMigrationViewWarning.
            /// </summary>
            public const string WarningNightlyBackupText = "ConfigureWarningNightlyBackupText";

            public const string WarningInactivityText = "ConfigureMigrationViewWarningInactivityText";

            public const string MigrationWithInterruptionsRadioButtonText = "ConfigureMigrationWithInterruptionsText";

            public const string DefineMigrationTimesText = "ConfigureDefineMigrationTimesText";

            public const string InfoCoreServerText = "ConfigureMigrationViewInfoCoreServerText";
        }

        /// <summary>
        /// A single headline key; no other texts are grouped under this class.
        /// </summary>
        public static class PeldeRelActivationFailedView
        {
            public const string HeadlineText = "PeldeRelActivationFailedViewHeadlineText";
        }

        /// <summary>
        /// Title, caption, top hint and one name column for the DefectMediasListView, all prefixed
        /// with the class name.
        /// </summary>
        public static class DefectMediasListView
        {
            public const string TitleText = "DefectMediasListViewTitleText";

            public const string CaptionText = "DefectMediasListViewCaptionText";

            public const string TopHintText = "DefectMediasListViewTopHintText";

            public const string ColumnNameText = "DefectMediasListViewColumnNameText";
        }

        /// <summary>
        /// Question dialog with two answer buttons, ShowMigrationState and StayAtActivation, each
        /// its own entry, plus window title, headline, top hint and the question itself.
        /// </summary>
        public static class DeltaMigrationErrorQuestionDialog
        {
            public const string WindowTitleText = "DeltaMigrationErrorQuestionDialogWindowTitleText";

            public const string HeadlineText = "DeltaMigrationErrorQuestionDialogHeadlineText";

            public const string TopHintText = "DeltaMigrationErrorQuestionDialogTopHintText";

            public const string QuestionText = "DeltaMigrationErrorQuestionDialogQuestionText";

            public const string ButtonShowMigrationStateText = "DeltaMigrationErrorQuestionDialogButtonShowMigrationStateText";

            public const string ButtonStayAtActivationText = "DeltaMigrationErrorQuestionDialogButtonStayAtActivationText";
        }

        /// <summary>
        /// Window title, headline, hint, warning and question entries. HeadLineText keeps a capital
        /// L in both name and value.
        /// </summary>
        public static class DeltaMigrationView
        {
            public const string WindowTitleText = "DeltaMigrationViewWindowTitleText";

            public const string HeadLineText = "DeltaMigrationViewHeadLineText";

            public const string TopHintText = "DeltaMigrationViewTopHintText";

            public const string WarningText = "DeltaMigrationViewWarningText";

            public const string DeltaMigrationQuestionText = "DeltaMigrationViewDeltaMigrationQuestionText";
        }

        /// <summary>
        /// The column keys ColumnGroup, ColumnDisplayName, ColumnFullName and ColumnMemberType end
        /// in no Text suffix, in name or value.
        /// </summary>
        public static class DmsClassicGroupsView
        {
            public const string TitleText = "DmsClassicGroupsViewTitleText";

            public const string CaptionText = "DmsClassicGroupsViewCaptionText";

            public const string InstructionBottomText = "DmsClassicGroupsViewTopHintText";

            public const string ColumnGroup = "DmsClassicGroupsViewColumnGroup";

            public const string ColumnDisplayName = "DmsClassicGroupsViewColumnDisplayName";

            public const string ColumnFullName = "DmsClassicGroupsViewColumnFullName";
            public const string ColumnMemberType = "DmsClassicGroupsViewColumnMemberType";
        }

        /// <summary>
        /// TitleText carries PostMigrationWorkListMicropartTitleText, the value shared with
        /// DocumentsWithShortenBemerkungListView, DocumentsWithShortenNotesListView and
        /// FristDocumentsDmsListView, so these four lists show one title entry. The remaining keys
        /// are prefixed with the class name.
        /// </summary>
        public static class DmsClassicQueryListView
        {
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            public const string CaptionText = "DmsClassicQueryListViewCaptionText";

            public const string TopHintText = "DmsClassicQueryListViewTopHintText";

            /// <summary>
            /// Four column headers, Filtername, Feld, Operator and Wert, each a separate entry.
            /// </summary>
            public const string ColumnFilternameText = "DmsClassicQueryListViewColumnFilternameText";

            public const string ColumnFeldText = "DmsClassicQueryListViewColumnFeldText";

            public const string ColumnOperatorText = "DmsClassicQueryListViewColumnOperatorText";
            public const string ColumnWertText = "DmsClassicQueryListViewColumnWertText";
        }

        /// <summary>
        /// Same member layout as DocumentsWithShortenNotesListView below. The members share names,
        /// but every value except TitleText is distinct, so the captions, hints and columns of the
        /// two lists are edited separately.
        /// </summary>
        public static class DocumentsWithShortenBemerkungListView
        {
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            public const string CaptionText = "DocumentsWithShortenBemerkungListViewCaptionText";

            public const string TopHintText = "DocumentsWithShortenBemerkungListViewTopHintText";

            public const string ColumnDocumentIdClassicText = "DocumentsWithShortenBemerkungListViewColumnDocumentIdClassicText";

            public const string ColumnSubjectText = "DocumentsWithShortenBemerkungListViewColumnSubjectText";

            public const string ColumnClientNrText = "DocumentsWithShortenBemerkungListViewColumnClientNrText";
            public const string ColumnClientNameText = "DocumentsWithShortenBemerkungListViewColumnClientNameText";
        }

        /// <summary>
        /// Parallel to the Bemerkung list above, with its own caption, hint and four column
        /// entries; TitleText is again the shared list title.
        /// </summary>
        public static class DocumentsWithShortenNotesListView
        {
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            public const string CaptionText = "DocumentsWithShortenNotesListViewCaptionText";

            public const string TopHintText = "DocumentsWithShortenNotesListViewTopHintText";

            public const string ColumnDocumentIdClassicText = "DocumentsWithShortenNotesListViewColumnDocumentIdClassicText";

            public const string ColumnSubjectText = "DocumentsWithShortenNotesListViewColumnSubjectText";

            public const string ColumnClientNrText = "DocumentsWithShortenNotesListViewColumnClientNrText";
            public const string ColumnClientNameText = "DocumentsWithShortenNotesListViewColumnClientNameText";
        }

        /// <summary>
        /// The largest view group: titles, counts, buttons, column headers, archive and action
        /// labels, plus nested groups for change comments and change reasons. Most values start
        /// with ErrorDetailsView. The nested groups use ErrorDetails without View, and
        /// MigrateDocumentsWithBlackmarkerText has no prefix.
        /// </summary>
        public static class ErrorDetailsView
        {
            /// <summary>
            /// Two separate title entries, named for while and after the migration; neither is
            /// built from the other.
            /// </summary>
            public const string TitleTextWhileMigration = "ErrorDetailsViewTitleTextWhileMigration";

            public const string TitleTextAfterMigration = "ErrorDetailsViewTitleTextAfterMigration";

            public const string DocumentsToMigrateText = "ErrorDetailsViewDocumentsToMigrateText";

            public const string DocumentsExcludedFromMigrationText = "ErrorDetailsViewDocumentsExcludedFromMigrationText";

            public const string EstimatedTimeText = "ErrorDetailsViewEstimatedTimeText";

            public const string RestartMigrationButtonText = "ErrorDetailsViewRestartMigrationButtonText";

            public const string NoMigrationFailedDocumentsText = "ErrorDetailsViewNoMigrationFailedDocumentsText";

            public const string ErrorItemDetailsSelectedActionsText = "ErrorDetailsViewErrorItemDetailsSelectedActionsText";

            public const string ChooseActionButtonText = "ErrorDetailsViewChooseActionButtonText";

            public const string OpenOverviewButtonText = "ErrorDetailsViewOpenOverviewButtonText";

            /// <summary>
            /// Eight column header keys follow, DocumentId through Archive. Each is a separate
            /// entry, so adding a column needs a new key here and a matching entry in the resource
            /// store.
            /// </summary>
            public const string ColumnDocumentIdText = "ErrorDetailsViewColumnDocumentIdText";

            public const string ColumnClientIdText = "ErrorDetailsViewColumnClientIdText";

            public const string ColumnClientNameText = "ErrorDetailsViewColumnClientNameText";

            public const string ColumnAreaText = "ErrorDetailsViewColumnAreaText";

            public const string ColumnSubjectText = "ErrorDetailsViewColumnSubjectText";

            public const string ColumnReasonText = "ErrorDetailsViewColumnReasonText";

            public const string ColumnCommentText = "ErrorDetailsViewColumnCommentText";

            public const string ColumnArchiveText = "ErrorDetailsViewColumnArchiveText";

            /// <summary>
            /// ArchiveInvoiceText and ArchiveDocumentText are separate entries beside the Archive
            /// column header.
            /// </summary>
            public const string ArchiveInvoiceText = "ErrorDetailsViewArchiveInvoiceText";

            public const string ArchiveDocumentText = "ErrorDetailsViewArchiveDocumentText";

            /// <summary>
            /// Action labels for include, no action selected, exclude, migrate with blackmarker,
            /// migrate without retrieve and migrate only the current revision each have their own
            /// entry.
            /// </summary>
            public const string IncludeDocumentInMigrationText = "ErrorDetailsViewIncludeDocumentInMigrationText";

            public const string NoActionSelectedText = "ErrorDetailsViewNoActionSelectedText";

            public const string ExcludeDocumentFromMigrationText = "ErrorDetailsViewExcludeDocumentFromMigrationText";

            /// <summary>
            /// The one action key without the ErrorDetailsView prefix; its value equals its member
            /// name.
            /// </summary>
            public const string MigrateDocumentsWithBlackmarkerText = "MigrateDocumentsWithBlackmarkerText";

            public const string MigrateWithoutRetrieveText = "ErrorDetailsViewMigrateWithoutRetrieveText";
            public const string MigrateOnlyCurrentRevisionText = "ErrorDetailsViewMigrateOnlyCurrentRevisionText";

            /// <summary>
            /// Comment texts for Ordner and Register, with values starting with
            /// ErrorDetailsChangeComment.
            /// </summary>
            public static class ChangeComment
            {
                public const string OrdnerText = "ErrorDetailsChangeCommentOrdnerText";

                public const string RegisterText = "ErrorDetailsChangeCommentRegisterText";
            }

            /// <summary>
            /// One entry per change reason, each value being ErrorDetailsChangeReasons plus the
            /// member name, for example ErrorDetailsChangeReasonsPersonNichtUebernommenText. Each
            /// reason is edited on its own, and none is composed from parts.
            /// </summary>
            public static class ChangeReasons
            {
                public const string StrukturElementNichtExportiertText = "ErrorDetailsChangeReasonsStrukturElementNichtExportiertText";

                public const string StrukturElementNichtUebernommenText = "ErrorDetailsChangeReasonsStrukturElementNichtUebernommenText";

                public const string RevisionNichtUebernommenText = "ErrorDetailsChangeReasonsRevisionNichtUebernommenText";

                public const string ArpNichtUebernommenText = "ErrorDetailsChangeReasonsArpNichtUebernommenText";

                public const string WiedervorlageNichtUebernommenText = "ErrorDetailsChangeReasonsWiedervorlageNichtUebernommenText";

                /// <summary>
                /// This value lacks the Text suffix:
                /// ErrorDetailsChangeReasonsVorgangsmappenLinkNichtUebernommen.
                /// </summary>
                public const string VorgangsmappenLinkNichtUebernommenText = "ErrorDetailsChangeReasonsVorgangsmappenLinkNichtUebernommen";

                public const string DokumentInBereichMandantUebernommenText = "ErrorDetailsChangeReasonsDokumentInBereichMandantUebernommenText";

                public const string DokumentInBereichAktenUebernommenText = "ErrorDetailsChangeReasonsDokumentInBereichAktenUebernommenText";

                public const string PersonNichtUebernommenText = "ErrorDetailsChangeReasonsPersonNichtUebernommenText";

                public const string SeminarNichtUebernommenText = "ErrorDetailsChangeReasonsSeminarNichtUebernommenText";

                public const string EreignisNichtUebernommenText = "ErrorDetailsChangeReasonsEreignisNichtUebernommenText";

                public const string AktenzeichenNichtUebernommenText = "ErrorDetailsChangeReasonsAktenzeichenNichtUebernommenText";
                public const string FundstelleNichtUebernommenText = "ErrorDetailsChangeReasonsFundstelleNichtUebernommenText";
            }
        }

        /// <summary>
        /// Same layout as the other lists that share PostMigrationWorkListMicropartTitleText, plus
        /// ColumnDateText, the only date column among them.
        /// </summary>
        public static class FristDocumentsDmsListView
        {
            public const string TitleText = "PostMigrationWorkListMicropartTitleText";

            public const string CaptionText = "FristDocumentsDmsListViewCaptionText";

            public const string TopHintText = "FristDocumentsDmsListViewTopHintText";

            public const string ColumnDocumentIdClassicText = "FristDocumentsDmsListViewColumnDocumentIdClassicText";

            public const string ColumnSubjectText = "FristDocumentsDmsListViewColumnSubjectText";

            public const string ColumnClientNrText = "FristDocumentsDmsListViewColumnClientNrText";

            public const string ColumnClientNameText = "FristDocumentsDmsListViewColumnClientNameText";

            public const string ColumnDateText = "FristDocumentsDmsListViewColumnDateText";
        }

        /// <summary>
        /// Image keys name image resources and follow a pattern of their own. Prefixes such as FI_,
        /// SI_, PI_, EE_ and DNA_ and suffixes such as _ImageIcon are part of each name and must be
        /// kept exactly. None of these values repeats its member name.
        /// </summary>
        public static class Images
        {
            public const string HomeImage = "FI_Home_ImageIcon";

            public const string LinkImage = "FI_Link_LL_ImageIcon";

            public const string ErrorImage = "FI_Fehler_ImageIcon";

            public const string SuccessfulImage = "FI_Ok_ImageIcon";

            public const string WarningImage = "FI_Warnung_ImageIcon";

            /// <summary>
            /// The disabled variants use different suffixes, _dis here and _disable for
            /// DmsProgramImageDisable. This one also has a different prefix from its enabled
            /// partner, SI_ against FI_ for WarningImage, so a disabled key cannot be formed from
            /// the enabled one by one fixed rule.
            /// </summary>
            public const string WarningDisabledImage = "SI_Warnung_ImageIcon_dis";

            public const string IgnoredImage = "FI_Checklistenpunkt_entfaellt_ImageIcon";

            public const string Info = "SI_Information_ImageIcon";

            public const string ButtonHelp = "FI_Hilfe_ImageIcon";

            public const string SuccessfulWarningImage = "SI_OK_Warnung_ImageIcon";

            /// <summary>
            /// StartImage and StartPressedImage differ only in prefix, FI_ against SI_. PauseImage
            /// and PausedImage below differ the same way.
            /// </summary>
            public const string StartImage = "FI_Start_ImageIcon";

            public const string StartPressedImage = "SI_Start_ImageIcon";

            public const string PausedImage = "SI_Pause_ImageIcon";

            public const string PauseImage = "FI_Pause_ImageIcon";

            public const string PausePlannedImage = "SI_Zeit_Pause_ImageIcon";

            /// <summary>
            /// Two background images, one for before and one for after activation. The values
            /// differ only in the word between DNA_Backdrop_ and _dms.
            /// </summary>
            public const string BackgroundImageBeforePeldeRelActivation = "DNA_Backdrop_grau_dms";

            public const string BackgroundImageAfterPeldeRelActivation = "DNA_Backdrop_gruen_dms";

            public const string DmsProgramImage = "PI_Dokumentenorganisation_ImageIcon";

            public const string DmsProgramImageDisable = "PI_Dokumentenorganisation_ImageIcon_disable";

            /// <summary>
            /// The timer images come in two sizes with different names, Uhr_24x24_animation and
            /// Uhr_16x16; only the larger one carries the animation suffix.
            /// </summary>
            public const string ProgressTimerImage = "Uhr_24x24_animation";

            public const string ProgressTimer16X16Image = "Uhr_16x16";

            /// <summary>
            /// Rechteverwaltung, SmileyNeutral and SmileyNegative are used as named, and their
            /// values follow the PI_ and SI_ image pattern.
            /// </summary>
            public const string Rechteverwaltung = "PI_Rechteverwaltung_ImageIcon";

            public const string SmileyNeutral = "SI_Smiley_neutral_ImageIcon";

            public const string SmileyNegative = "SI_Smiley_negativ_ImageIcon";

            public const string ManualActivation = "FI_Stellwerk_ImageIcon";

            /// <summary>
            /// LockImage maps to EE_Sperren, the only value here without _ImageIcon apart from the
            /// two backgrounds and the two timers.
            /// </summary>
            public const string LockImage = "EE_Sperren";
        }

        /// <summary>
        /// Window title, caption, hint, instruction and four columns: area id, area name and two
        /// document counts, client related and case file related, each a separate entry.
        /// </summary>
        public static class InvalidAreasInspectionDialog
        {
            public const string WindowTitleText = "InvalidAreasInspectionDialogWindowTitleText";

            public const string CaptionText = "InvalidAreasInspectionDialogCaptionText";

            public const string TopHintText = "InvalidAreasInspectionDialogTopHintText";

            public const string InstructionText = "InvalidAreasInspectionDialogInstructionText";

            public const string ColumnAreaIdText = "InvalidAreasInspectionDialogColumnAreaIdText";
            
            public const string ColumnAreaNameText = "InvalidAreasInspectionDialogColumnAreaNameText";

            public const string ColumnDocumentCountClientRelatedText = "InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText";
            public const string ColumnDocumentCountCaseFileRelatedText = "InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText";
        }

        /// <summary>
        /// Title, caption and instructions have LawyerFileListView values of their own, including a
        /// WhenBrvIsDisabled instruction variant, but both button keys reuse AclDocumentListView
        /// values.
        /// </summary>
        public static class LawyerFileListView
        {
            public const string TitleText = "LawyerFileListViewTitleText";

            public const string CaptionText = "LawyerFileListViewCaptionText";

            public const string InstructionBottomText = "LawyerFileListViewInstructionBottomText";

            public const string InstructionWhenBrvIsDisabledText = "LawyerFileListViewInstructionWhenBrvIsDisabledText";

            /// <summary>
            /// Same value as AclDocumentListView.InstructionBottomButton1Text, so editing that
            /// entry changes the button on both lists.
            /// </summary>
            public const string InstructionBottomButton1Text = "AclDocumentListViewInstructionBottomButton1Text";

            public const string InstructionBottomButton2Text = "AclDocumentListViewInstructionBottomButton2Text";
        }

        /// <summary>
        /// Action column header and action label, each its own entry.
        /// </summary>
        public static class ListMicropartView
        {
            public const string ColumnActionText = "ListMicropartViewColumnActionText";

            public const string LabelActionText = "ListMicropartViewLabelActionText";
        }

        /// <summary>
        /// Labels for the expert configuration dialog: dialog title, set, reset and cancel,
        /// settings named block size, disk space factor for medias and timeout, and a series of
        /// Deactivate switches. Most values start with MigrationExpertConfiguration, but
        /// TimeoutText drops the Text suffix and ActivateWithoutMissingDocumentsCheckText has no
        /// prefix.
        /// </summary>
        public static class MigrationExpertConfiguration
        {
            public const string DialogTitleText = "MigrationExpertConfigurationDialogTitleText";

            public const string DeleteFilingPlanText = "MigrationExpertConfigurationDeleteFilingPlanText";

            public const string SetConfigurationText = "MigrationExpertConfigurationSetConfigurationText";

            public const string ResetConfigurationText = "MigrationExpertConfigurationResetConfigurationText";

            public const string CancelText = "MigrationExpertConfigurationCancelText";

            public const string BlockSizeText = "MigrationExpertConfigurationBlockSizeText";

            public const string CreateTasksText = "MigrationExpertConfigurationCreateTasksText";

            public const string DiskSpaceFactorMediasText = "MigrationExpertConfigurationDiskSpaceFactorMediasText";

            public const string TimeoutText = "MigrationExpertConfigurationTimeout";

            public const string RestoreLogsText = "MigrationExpertConfigurationRestoreLogsText";

            public const string RestoreMigrationSettingsText = "MigrationExpertConfigurationRestoreMigrationSettingsText";

            public const string ActivateWithoutMissingDocumentsCheckText = "ActivateWithoutMissingDocumentsCheckText";

            /// <summary>
            /// Each Deactivate key is a separate entry, and its value does not match the
            /// RequirementsProgressView requirement keys, so the two groups are edited
            /// independently.
            /// </summary>
            public const string DeactivateInspectionAnwaltText = "MigrationExpertConfigurationDeactivateInspectionAnwaltText";

            public const string IsAreaMappingExpertModeActiveText = "MigrationExpertConfigurationIsAreaMappingExpertModeActiveText";

            public const string IgnoreErrorsText = "MigrationExpertConfigurationIgnoreErrorsText";

            public const string SkipAnalyseGroupsText = "MigrationExpertConfigurationSkipAnalyseGroupsText";

            public const string AutomaticDatabaseSplitText = "MigrationExpertConfigurationAutomaticDatabaseSplitText";

            public const string DeactivateMissingAclRigthsInspectionText = "MigrationExpertConfigurationDeactivateMissingAclRightsInspectionText";

            public const string DeactivateMailRetrieveServiceInspectionText = "MigrationExpertConfigurationDeactivateMailRetrieveServiceInspectionText";

            public const string DeactivateDiskSpaceInspectionText = "MigrationExpertConfigurationDeactivateDiskSpaceInspectionText";

            public const string DeactivateHasDocumentsWithAktenInspectionText = "MigrationExpertConfigurationDeactivateHasDoucmentsWithAktenInspectionText";
            
            public const string DeactivateAreasDmsClassicInspectionText = "MigrationExpertConfigurationDeactivateAreasDmsClassicInspectionText";
            public const string DeactivateAreasDmsClassicCountInspectionText = "MigrationExpertConfigurationDeactivateAreasDmsClassicCountInspectionText";

            public const string DeactivateCheckAclRightsInspectionText = "MigrationExpertConfigurationDeactivateCheckAclRightsInspectionText";

            public const string DeactivateDocuAclInspectionText = "MigrationExpertConfigurationDeactivateDocuAclInspectionText";
        }

        /// <summary>
        /// Five summary categories, All, Successful, Changed, NotMigrated and Excluded, each have a
        /// label key and a ValueText key, ten entries in all, so adding a category needs both. The
        /// nested NoDeltaMigrationDialog keeps MigrationSummaryView at the start of its values.
        /// </summary>
        public static class MigrationSummaryView
        {
            public const string SummaryHeadlineText = "MigrationSummaryViewSummaryHeadlineText";

            public const string SummaryAllText = "MigrationSummaryViewSummaryAllText";

            public const string SummarySuccessfulText = "MigrationSummaryViewSummarySuccessfulText";

            public const string SummaryChangedText = "MigrationSummaryViewSummaryChangedText";

            public const string SummaryNotMigratedText = "MigrationSummaryViewSummaryNotMigratedText";

            public const string SummaryExcludedText = "MigrationSummaryViewSummaryExcludedText";

            /// <summary>
            /// DocumentDifferenceHintText and FailedDocumentsHintText break the group's pattern:
            /// the first drops View from the prefix, and the second drops the Text suffix.
            /// </summary>
            public const string DocumentDifferenceHintText = "MigrationSummaryDocumentDifferenceHintText";

            public const string SummaryAllValueText = "MigrationSummaryViewSummaryAllValueText";

            public const string SummarySuccessfulValueText = "MigrationSummaryViewSummarySuccessfulValueText";

            public const string SummaryChangedValueText = "MigrationSummaryViewSummaryChangedValueText";

            public const string SummaryNotMigratedValueText = "MigrationSummaryViewSummaryNotMigratedValueText";

            public const string SummaryExcludedValueText = "MigrationSummaryViewSummaryExcludedValueText";

            public const string TopHintSuccessfulText = "MigrationSummaryViewTopHintSuccessfulText";

            public const string NotMigratedDocumentsHeadlineText = "MigrationSummaryViewNotMigratedDocumentsHeadlineText";

            public const string FailedDocumentsHintText = "MigrationSummaryViewFailedDocumentsHint";

            public const string DocumentsNotMigratedText = "MigrationSummaryViewDocumentsNotMigratedText";

            /// <summary>
            /// Headline, hint and button for the delta migration part of the summary, each its own
            /// entry.
            /// </summary>
            public const string DeltaMigrationHeadlineText = "MigrationSummaryViewDeltaMigrationHeadlineText";

            public const string DeltaMigrationHintText = "MigrationSummaryViewDeltaMigrationHintText";

            public const string DeltaMigrationButtonText = "MigrationSummaryViewDeltaMigrationButtonText";

            /// <summary>
            /// Each value spells out both the outer class and the dialog name, for example
            /// MigrationSummaryViewNoDeltaMigrationDialogHeadlineText.
            /// </summary>
            public static class NoDeltaMigrationDialog
            {
                public const string WindowTitleText = "MigrationSummaryViewNoDeltaMigrationDialogWindowTitleText";

                public const string HeadlineText = "MigrationSummaryViewNoDeltaMigrationDialogHeadlineText";

                public const string TopHintText = "MigrationSummaryViewNoDeltaMigrationDialogTopHintText";
            }
        }

        /// <summary>
        /// Tab captions for configuration, time configuration, status, excluded documents and
        /// changed documents, plus a button key and nested groups for the texts of the tabs
        /// themselves.
        /// </summary>
        public static class MigrationView
        {
            public const string CaptionText = "MigrationViewCaptionText";

            public const string ConfigurationTabText = "MigrationViewConfigurationTabText";

            public const string TimeConfigurationTabText = "MigrationViewTimeConfigurationTabText";

            public const string StatusTabText = "MigrationViewStatusTabText";

            public const string ExcludedDocumentsTabText = "MigrationViewExcludedDocumentsTabText";

            public const string ChangedDocumentsTabText = "MigrationViewChangedDocumentsTabText";

            /// <summary>
            /// Button key without a Text suffix in name or value.
            /// </summary>
            public const string ButtonOpenPostMigrationWork = "MigrationViewButtonOpenPostMigrationWork";

            /// <summary>
            /// The value prefix is MigrationChangedDocumentsView, not
            /// MigrationViewChangedDocuments.
            /// </summary>
            public static class ChangedDocuments
            {
                public const string TopHintText = "MigrationChangedDocumentsViewTopHintText";
            }

            /// <summary>
            /// Title, hint and save-button entries, with values starting with
            /// MigrationExcludedDocumentsView.
            /// </summary>
            public static class ExcludedDocuments
            {
                public const string TitleText = "MigrationExcludedDocumentsViewDialogTitleText";

                public const string TopHintText = "MigrationExcludedDocumentsViewTopHintText";

                public const string DialogSaveButtonText = "MigrationExcludedDocumentsViewDialogSaveButtonText";
            }

            /// <summary>
            /// Captions exist for PauseRequested, Paused, PausedPlanned, Running and Error. The
            /// paused state has two texts, one for an editable and one for a read-only schedule,
            /// instead of one. Many values start with MigrationStateMigrationState, doubling the
            /// word, while others start with MigrationState once or not at all.
            /// </summary>
            public static class MigrationStateView
            {
                public const string MigrationStatePauseRequestedCaptionText = "MigrationStateMigrationStatePauseRequestedCaptionText";

                public const string MigrationStatePauseRequestedText = "MigrationStateMigrationStatePauseRequestedText";

                public const string MigrationStatePausedCaptionText = "MigrationStateMigrationStatePauseCaptionText";

                /// <summary>
                /// The editable and read-only schedule texts are separate entries, and their values
                /// start with MigrationStatePaused rather than the doubled prefix.
                /// </summary>
                public const string MigrationStatePausedEditableScheduleText = "MigrationStatePausedEditableScheduleText";

                public const string MigrationStatePausedReadonlyScheduleText = "MigrationStatePausedReadonlyScheduleText";

                public const string MigrationStatePausedPlannedCaptionText = "MigrationStateMigrationStatePausedPlannedCaptionText";

                public const string MigrationStatePausedPlannedText = "MigrationStateMigrationStatePausedPlannedText";

                public const string MigrationStateStartPlannedText = "MigrationStateMigrationStateStartPlannedText";

                public const string MigrationStateRunningCaptionText = "MigrationStateMigrationStateRunningCaptionText";

                public const string MigrationStateRunningText = "MigrationStateMigrationStateRunningText";

                public const string MigrationStateShowTimeConfigurationText = "MigrationStateMigrationStateShowTimeConfigurationText";

                public const string MigrationStateErrorCaptionText = "MigrationStateMigrationStateErrorCaptionText";

                public const string MigrationStateErrorText = "MigrationStateMigrationStateErrorText";

                public const string MigrationStateRequirementsErrorText = "MigrationStateMigrationStateRequirementsErrorText";

                public const string MigrationTopText = "MigrationStateMigrationTopText";

                public const string TopStartingText = "MigrationStateTopStartingText";

                /// <summary>
                /// Time unit entries: day, hour and minute each have a singular and a plural form,
                /// six entries in all. The singular forms are not named in one order,
                /// MigrationDaySingleText against MigrationSingleHourText and
                /// MigrationSingleMinuteText, so no single naming rule yields all three.
                /// </summary>
                public const string MigrationDaysText = "MigrationStateMigrationDaysText";

                public const string MigrationDaySingleText = "MigrationStateMigrationDaySingleText";

                public const string MigrationSingleHourText = "MigrationStateMigrationSingleHourText";

                public const string MigrationHoursText = "MigrationStateMigrationHoursText";

                public const string MigrationSingleMinuteText = "MigrationStateMigrationSingleMinuteText";

                public const string MigrationMinutesText = "MigrationStateMigrationMinutesText";

                /// <summary>
                /// The calculating text is distinct from MigrationBottomTextCalculating below; each
                /// has its own entry.
                /// </summary>
                public const string MigrationCalculatingText = "MigrationStateMigrationCalculatingText";

                public const string CaptionMigrationErrors = "MigrationStateCaptionMigrationErrors";

                /// <summary>
                /// The value MigrationEstimatedDurationHintText has no MigrationState prefix.
                /// </summary>
                public const string EstimatedDurationHintText = "MigrationEstimatedDurationHintText";

                /// <summary>
                /// Bottom texts, one per name: Calculating, Start, StrukturdatenUebernehmen,
                /// KniggeUebernehmen, BenutzerUebernehmen, MandantenUebernehmen, Migrate,
                /// MigrateDeltaStart, LoeschtabelleUebernehmen, DatenqualitaetUebernehmen and
                /// Paused. Each is a separate entry, so a new one needs a new key.
                /// </summary>
                public const string MigrationBottomTextCalculating = "MigrationStateMigrationBottomTextCalculating";

                public const string MigrationBottomTextStart = "MigrationStateMigrationBottomTextStart";

                /// <summary>
                /// The only bottom text whose value lacks the MigrationState prefix:
                /// MigrationBottomTextStrukturdatenUebernehmen.
                /// </summary>
                public const string MigrationBottomTextStrukturdatenUebernehmen = "MigrationBottomTextStrukturdatenUebernehmen";

                public const string MigrationBottomTextKniggeUebernehmen = "MigrationStateMigrationBottomTextKniggeUebernehmen";

                public const string MigrationBottomTextBenutzerUebernehmen = "MigrationStateMigrationBottomTextBenutzerUebernehmen";

                public const string MigrationBottomTextMandantenUebernehmen = "MigrationStateMigrationBottomTextMandantenUebernehmen";

                public const string MigrationBottomTextMigrate = "MigrationStateMigrationBottomTextMigrate";

                public const string MigrationBottomTextMigrateDeltaStart = "MigrationStateMigrationBottomTextMigrateDeltaStart";

                public const string MigrationBottomTextLoeschtabelleUebernehmen = "MigrationStateMigrationBottomTextLoeschtabelleUebernehmen";

                public const string MigrationBottomTextDatenqualitaetUebernehmen = "MigrationStateMigrationBottomTextDatenqualitaetUebernehmen";
            
                public const string MigrationBottomTextPaused = "MigrationStateMigrationBottomTextPaused";
            }

            /// <summary>
            /// Time configuration tab texts: hint, warning, two legend entries for active and
            /// inactive migration, an end text and two disabled texts.
            /// </summary>
            public static class TimeConfigurationView
            {
                public const string TopHintText = "MigrationTimeConfigurationTopHintText";

                public const string WarningHintText = "MigrationTimeConfigurationWarningHintText";

                public const string LegendMigrationActiveText = "MigrationTimeConfigurationLegendMigrationActiveText";

                public const string LegendMigrationInactiveText = "MigrationTimeConfigurationLegendMigrationInactiveText";

                public const string MigrationEndText = "MigrationTimeConfigurationMigrationEndText";

                /// <summary>
                /// TimeConfigurationDisabledText and TimeConfigurationDisabledForcedText are
                /// separate entries, and the Forced value carries no MigrationTimeConfiguration
                /// prefix.
                /// </summary>
                public const string TimeConfigurationDisabledText = "MigrationTimeConfigurationTimeConfigurationDisabledText";

                public const string TimeConfigurationDisabledForcedText = "TimeConfigurationDisabledForcedText";
            }
        }

        /// <summary>
        /// Title, caption, hint, an instruction with a separate link entry, and two columns for the
        /// ACL name and the documents.
        /// </summary>
        public static class MissingAclRightsListView
        {
            public const string TitleText = "MissingAclRightsListViewTitleText";

            public const string CaptionText = "MissingAclRightsListViewCaptionText";

            public const string TopHintText = "MissingAclRightsListViewTopHintText";

            public const string InstructionText = "MissingAclRightsListViewInstructionText";

            public const string InstructionLinkText = "MissingAclRightsListViewInstructionLinkText";

            /// <summary>
            /// The value is MissingAclRightsListViewColumnNameText, without the Acl part of the
            /// member name.
            /// </summary>
            public const string ColumnAclNameText = "MissingAclRightsListViewColumnNameText";

            public const string ColumnDocumentsText = "MissingAclRightsListViewColumnDocumentsText";
        }

        /// <summary>
        /// ToolTipText and EntryCloseText are text entries, while Icon names an image in the FI_
        /// style of the Images group.
        /// </summary>
        public static class NotifyIcon
        {
            public const string ToolTipText = "NotifyIconToolTipText";

            public const string Icon = "FI_Datei_leer_Zauberstab";

            public const string EntryCloseText = "NotifyIconEntryCloseText";
        }

        /// <summary>
        /// Texts for four overview sections, activation, finishing, migration and requirements,
        /// each in its own nested group. Values mostly start with Overview followed by the section,
        /// for example OverviewMigrationStateText, not with the nested class names.
        /// </summary>
        public static class OverviewView
        {
            /// <summary>
            /// Activated, ActivationRunning and ActivationFailed each have a plain text and an
            /// ItemText entry. For the activated state the item value reads
            /// OverviewActivateDmsActivateSuccessfulItemText, so search by that value.
            /// </summary>
            public static class ActivateDmsOverviewView
            {
                public const string CaptionText = "OverviewActivateDmsCaptionText";

                public const string InitialText = "OverviewActivateDmsInitialText";

                public const string DmsActivatedText = "OverviewActivateDmsActivatedText";

                public const string DmsActivatedItemText = "OverviewActivateDmsActivateSuccessfulItemText";

                public const string DmsActivationRunningText = "OverviewActivateDmsActivationRunningText";

                public const string DmsActivationRunningItemText = "OverviewActivateDmsActivationRunningItemText";

                public const string DmsActivationFailedText = "OverviewActivateDmsActivationFailedText";

                public const string DmsActivationFailedItemText = "OverviewActivateDmsActivationFailedItemText";
            }

            public static class FinishingOverviewView
            {
                public const string CaptionText = "OverviewFinishingCaptionText";

                /// <summary>
                /// Its value, BeforeMigrationPostMigrationWorkText, carries no Overview prefix.
                /// </summary>
                public const string BeforeMigrationPostMigrationWorkText = "BeforeMigrationPostMigrationWorkText";

                public const string OptionalPostMigrationWorkText = "OverviewFinishingOptionalPostMigrationWorkText";
            }

            /// <summary>
            /// Migration section texts for configure, state, finished, not migrated documents,
            /// paused, interrupted, time configuration, excluded and changed documents, each its
            /// own entry.
            /// </summary>
            public static class MigrationOverviewView
            {
                public const string CaptionText = "OverviewMigrationCaptionText";

                public const string ConfigureText = "OverviewMigrationConfigureText";

                public const string MigrationStateText = "OverviewMigrationStateText";

                public const string MigrationStateFinishedText = "OverviewMigrationStateFinishedText";

                public const string MigrationNotMigratedDocumentsText = "OverviewMigrationNotMigratedDocumentsText";

                public const string MigrationPausedText = "OverviewMigrationPausedText";

                public const string MigrationInterruptedText = "OverviewMigrationInterruptedText";

                public const string TimeConfigurationText = "OverviewMigrationTimeConfigurationText";

                public const string ExcludedDocumentsText = "OverviewMigrationExcludedDocumentsText";

                public const string ChangedDocumentsText = "OverviewMigrationChangedDocumentsText";
            }

            /// <summary>
            /// Inspections and hints each have Complete, Incomplete and SingleIncomplete entries,
            /// while area mapping, access protection and data quality have Complete and Incomplete
            /// only. The Inspections values use Inspection in the singular, for example
            /// OverviewRequirementsInspectionCompleteText.
            /// </summary>
            public static class RequirementsOverviewView
            {
                public const string CaptionText = "OverviewRequirementsCaptionText";

                public const string InspectionsCompleteText = "OverviewRequirementsInspectionCompleteText";

                public const string InspectionsIncompleteText = "OverviewRequirementsInspectionIncompleteText";

                public const string InspectionsSingleIncompleteText = "OverviewRequirementsInspectionSingleIncompleteText";

                public const string CompleteText = "OverviewRequirementsCompleteText";

                public const string ErrorText = "OverviewRequirementsErrorText";

                /// <summary>
                /// Hints keys put Text before the state in the member name (HintsTextComplete) but
                /// after it in the value (OverviewRequirementsHintsCompleteText).
                /// </summary>
                public const string HintsTextComplete = "OverviewRequirementsHintsCompleteText";

                public const string HintsTextIncomplete = "OverviewRequirementsHintsIncompleteText";

                public const string HintsTextSingleIncomplete = "OverviewRequirementsHintsSingleIncompleteText";

                public const string AreaMappingCompleteText = "OverviewRequirementsAreaMappingCompleteText";

                public const string AreaMappingIncompleteText = "OverviewRequirementsAreaMappingIncompleteText";

                public const string AccessProtectionCompleteText = "OverviewRequirementsAccessProtectionCompleteText";

                public const string AccessProtectionIncompleteText = "OverviewRequirementsAccessProtectionIncompleteText";

                public const string InitialText = "OverviewRequirementsInitialText";

                public const string DataQualityIncompleteText = "OverviewRequirementsDataQualityIncompleteText";

                public const string DataQualityCompleteText = "OverviewRequirementsDataQualityCompleteText";
            }
        }

        /// <summary>
        /// Caption, required and optional tab captions, a button for opening DMS activation, and a
        /// nested group.
        /// </summary>
        public static class PostMigrationWorkView
        {
            public const string CaptionText = "PostMigrationWorkViewCaptionText";

            public const string RequiredTabText = "PostMigrationWorkViewRequiredTabText";

            public const string OptionalTabText = "PostMigrationWorkViewOptionalTabText";

            public const string ButtonOpenActivateDmsText = "PostMigrationWorkViewButtonOpenActivateDmsText";

            public static class RequiredPostMigrationWorkView
            {
                /// <summary>
                /// Same value as Images.WarningImage, so both constants name one image.
                /// </summary>
                public const string WarningIcon = "FI_Warnung_ImageIcon";
            }
        }

        /// <summary>
        /// One key per requirement check in the progress list. Values start with
        /// RequirementsProgressView, and apart from TopHintText none has a Text suffix.
        /// </summary>
        public static class RequirementsProgressView
        {
            public const string TopHintText = "RequirementsProgressViewTopHintText";

            public const string RequirementCheckDataQuality = "RequirementsProgressViewRequirementCheckDataQuality";

            public const string RequirementCheckDataPath = "RequirementsProgressViewRequirementCheckDataPath";

            public const string RequirementDokorgIsStarted = "RequirementsProgressViewRequirementDokorgIsStarted";

            public const string RequirementDmsClassicVersion = "RequirementsProgressViewRequirementDmsClassicVersion";

            public const string RequirementAclRights = "RequirementsProgressViewRequirementAclRights";

            public const string RequirementAreasDmsClassic = "RequirementsProgressViewRequirementAreasDmsClassic";

            public const string RequirementUserHasAdminRights = "RequirementsProgressViewRequirementUserHasAdminRights";

            public const string RequirementDefectMedias = "RequirementsProgressViewRequirementDefectMedias";

            public const string RequirementDiskSpace = "RequirementsProgressViewRequirementDiskSpace";

            public const string RequirementGroups = "RequirementsProgressViewRequirementGroups";

            public const string RequirementIsBrvHauptadmin = "RequirementsProgressViewRequirementIsBrvHauptadmin";

            public const string RequirementAclRules = "RequirementsProgressViewRequirementAclRules";

            public const string RequirementDocumentAcls = "RequirementsProgressViewRequirementDocumentAcls";

            public const string RequirementSystemWideImportPath = "RequirementsProgressViewRequirementSystemWideImportPath";

            public const string RequirementUserSynchronized = "RequirementsProgressViewRequirementUserSynchronized";

            public const string RequirementMailDokIdInArchive = "RequirementsProgressViewRequirementMailDokIdInArchive";

            public const string RequirementEmaVersion = "RequirementsProgressViewRequirmentEmaVersion";

            public const string RequirmentsMailRetrieveService = "RequirementsProgressViewRequirmentsMailRetrieveService";

            public const string RequirementCheckDocumentsWithAkte = "RequirementsProgressViewRequirementCheckDocumentsWithAkte";
        }

        /// <summary>
        /// Tab captions for data quality, hints, area mapping, inspection and access protection, a
        /// button for opening the migration, and one nested group per tab plus the area names
        /// configuration. Values start with Requirements without View, except
        /// ButtonOpenMigrationText.
        /// </summary>
        public static class RequirementsView
        {
            public const string CaptionText = "RequirementsCaptionText";

            public const string DataQualityTabText = "RequirementsDataQualityTabText";

            public const string HintsTabText = "RequirementsHintsTabText";

            public const string AreaMappingTabText = "RequirementsAreaMappingTabText";

            public const string InspectionTabText = "RequirementsInspectionTabText";

            public const string AccessProtectionTabText = "RequirementsAccessProtectionTabText";

            public const string ButtonOpenMigrationText = "RequirementsViewButtonOpenMigrationText";

            /// <summary>
            /// Several access protection texts come in numbered pairs, such as
            /// CaptionClientProtectionText and CaptionClientProtectionText1, or
            /// ClientProtectionHintText and ClientProtectionHintText1. In each pair the second
            /// value is the first with 1 appended, and each is a separate entry.
            /// </summary>
            public static class AccessProtectionView
            {
                public const string DescriptionText = "RequirementsAccessProtectionDescriptionText";

                public const string CaptionAllRequirementsNotFulfilledText = "RequirementsAccessProtectionCaptionAllRequirementsNotFulfilledText";

                public const string CaptionAreaMappingsNotValidText = "RequirementsAccessProtectionCaptionAreaMappingsNotValidText";

                public const string HintAccessProtectionText = "RequirementsAccessProtectionHintAccessProtectionText";

                public const string DoNotShowInformationAgainText = "RequirementsAccessProtectionDoNotShowInformationAgainText";

                public const string DoNotShowInformationAgainButtonText = "RequirementsAccessProtectionDoNotShowInformationAgainButtonText";

                public const string ClientProtectionCheckBoxText = "RequirementsAccessProtectionClientProtectionCheckBoxText";

                public const string UnternehmenProtectionCheckBoxText = "RequirementsAccessProtectionUnternehmenProtectionCheckBoxText";

                public const string ExportTransferFolderProtectionCheckBoxText = "RequirementsAccessProtectionExportTransferFolderProtectionCheckBoxText";

                public const string CaptionTransferArpText = "RequirementsAccessProtectionCaptionTransferArpText";

                public const string CaptionClientProtectionText = "RequirementsAccessProtectionCaptionClientProtectionText";

                public const string CaptionClientProtectionText1 = "RequirementsAccessProtectionCaptionClientProtectionText1";

                /// <summary>
                /// The transfer hints come as a plain entry, a WithoutLicense entry and a
                /// Successful entry. The warnings are TransferArpWarningText and
                /// TransferArpWarning2Text, where the 2 sits before Text.
                /// </summary>
                public const string TransferArpHintText = "RequirementsAccessProtectionTransferArpHintText";

                public const string TransferArpHintWithoutLicenseText = "RequirementsAccessProtectionTransferArpHintWithoutLicenseText";

                public const string TransferArpHintSuccessfulText = "RequirementsAccessProtectionTransferArpHintSuccessfulText";

                public const string TransferArpWarningText = "RequirementsAccessProtectionTransferArpWarningText";

                public const string TransferArpWarning2Text = "RequirementsAccessProtectionTransferArpWarning2Text";

                /// <summary>
                /// Hint after the structural data migration, with a separate entry for the
                /// WhenAktenIsVisible case.
                /// </summary>
                public const string HintAfterStructuralDataMigrationText = "RequirementsAccessProtectionHintAfterStructuralDataMigrationText";

                public const string HintAfterStructuralDataMigrationWhenAktenIsVisibleText = "RequirementsAccessProtectionHintAfterStructuralDataMigrationWhenAktenIsVisibleText";

                public const string ButtonText = "RequirementsAccessProtectionButtonText";

                public const string ArpProtectionOverviewHintText = "RequirementsAccessProtectionArpProtectionOverviewHintText";

                public const string ClientProtectionHintText = "RequirementsAccessProtectionClientProtectionHintText";
                public const string ClientProtectionHintText1 = "RequirementsAccessProtectionClientProtectionHintText1";

                public const string OpenClientProtectionButtonText = "RequirementsAccessProtectionOpenClientProtectionButtonText";

                public const string ArpProtectionCheckBoxText = "RequirementsAccessProtectionArpProtectionCheckBoxText";

                public const string DocumentProtectionCaptionText = "RequirementsAccessProtectionDocumentProtectionCaptionText";

                public const string DocumentProtectionText = "RequirementsAccessProtectionDocumentProtectionText";

                /// <summary>
                /// The value DocumentProtectionCheckBoxText has no Requirements prefix, unlike the
                /// other check box keys here.
                /// </summary>
                public const string DocumentProtectionCheckBoxText = "DocumentProtectionCheckBoxText";

                public const string LawyerFileProtectionCaptionText = "RequirementsAccessProtectionLawyerFileProtectionCaptionText";

                public const string LawyerFileProtectionText = "RequirementsAccessProtectionLawyerFileProtectionText";

                public const string LawyerFileProtectionCheckBoxText = "RequirementsAccessProtectionLawyerFileProtectionCheckBoxText";

                /// <summary>
                /// The value ends in ArpIsImportedSuccessfully, with no Text suffix.
                /// </summary>
                public const string ArpIsImportedSuccessfullyText = "RequirementsAccessProtectionArpIsImportedSuccessfully";
            }

            /// <summary>
            /// Description, clients caption and check box each have a ForMittelstand entry whose
            /// value is the plain value with ForMittelstand appended, for example
            /// RequirementsAreaMappingCheckBoxTextForMittelstand. Unlike the Unternehmen keys
            /// elsewhere, this suffix comes at the end.
            /// </summary>
            public static class AreaMappingView
            {
                public const string CaptionText = "RequirementsAreaMappingCaptionText";

                public const string DescriptionText = "RequirementsAreaMappingDescriptionText";

                public const string DescriptionTextForMittelstand = "RequirementsAreaMappingDescriptionTextForMittelstand";

                public const string HintStandardAreasNotMappedText = "RequirementsAreaMappingHintStandardAreasNotMappedText";

                public const string ConfigureAreasDescriptionText = "RequirementsAreaMappingConfigureAreasDescriptionText";

                public const string ConfigureAreasButtonText = "RequirementsAreaMappingConfigureAreasButtonText";

                public const string CaptionDmsClassicAreaIdText = "RequirementsAreaMappingCaptionDmsClassicAreaIdText";

                public const string CaptionDmsClassicAreasText = "RequirementsAreaMappingCaptionDmsClassicAreasText";

                public const string CaptionDocumentsClientsText = "RequirementsAreaMappingCaptionDocumentsClientsText";

                public const string CaptionDocumentsClientsTextForMittelstand = "RequirementsAreaMappingCaptionDocumentsClientsTextForMittelstand";

                public const string CaptionDocumentsCaseFileText = "RequirementsAreaMappingCaptionDocumentsCaseFileText";

                /// <summary>
                /// Error provider text and two empty-cell texts, one for client cells and one for
                /// case file cells, each a separate entry.
                /// </summary>
                public const string ErrorProviderText = "RequirementsAreaMappingErrorProviderText";

                public const string EmptyClientCellText = "RequirementsAreaMappingEmptyClientCellText";

                public const string EmptyCaseFileCellText = "RequirementsAreaMappingEmptyCaseFileCellText";

                public const string CheckBoxText = "RequirementsAreaMappingCheckBoxText";

                public const string CheckBoxTextForMittelstand = "RequirementsAreaMappingCheckBoxTextForMittelstand";
            }

            /// <summary>
            /// A headline and three caption entries, NameBrv, AreaDescription and AreType.
            /// </summary>
            public static class AreaNamesConfigurationView
            {
                public const string HeadlineText = "RequirementsAreaNamesConfigurationHeadlineText";

                public const string NameBrvCaptionText = "RequirementsAreaNamesConfigurationNameBrvCaptionText";

                public const string AreaDescriptionCaptionText = "RequirementsAreaNamesConfigurationAreaDescriptionCaptionText";

                public const string AreTypeCaptionText = "RequirementsAreaNamesConfigurationAreTypeCaptionText";
            }

            /// <summary>
            /// Data quality tab: an error text, a warning summary, necessary and recommended
            /// warning headers, warning entries for Stammdaten, Arp, Erlediger, Vm, Vj, Status and
            /// DeletedMandantData, success and instruction texts, update texts, detail texts and an
            /// image key.
            /// </summary>
            public static class DataQuality
            {
                public const string ErrorText = "RequirementsDataQualityErrorText";

                public const string WarningSummaryText = "RequirementsDataQualityWarningSummaryText";

                public const string NecessaryWarningsText = "RequirementsDataQualityNecessaryWarningsText";

                public const string RecommendedWarningsText = "RequirementsDataQualityRecommendedWarningsText";

                /// <summary>
                /// Each warning topic is a separate entry, so adding a topic needs a new key here.
                /// </summary>
                public const string WarningStammdatenText = "RequirementsDataQualityWarningStammdatenText";

                public const string WarningArpText = "RequirementsDataQualityWarningArpText";

                public const string WarningErledigerText = "RequirementsDataQualityWarningErledigerText";

                public const string WarningVmText = "RequirementsDataQualityWarningVmText";

                public const string WarningVjText = "RequirementsDataQualityWarningVjText";

                public const string WarningStatusText = "RequirementsDataQualityWarningStatusText";

                public const string WarningDeletedMandantDataText = "RequirementsDataQualityWarningDeletedMandantDataText";

                public const string SuccessText = "RequirementsDataQualitySuccessText";

                public const string InstructionErrorText = "RequirementsDataQualityInstructionErrorText";

                public const string InstructionWarningText = "RequirementsDataQualityInstructionWarningText";

                public const string OpenDqToolButtonText = "RequirementsDataQualityOpenDqToolButtonText";

                public const string UpdateDataQualityButtonText = "RequirementsDataQualityUpdateDataQualityButtonText";

                public const string UpdateDataQualityLabelText = "RequirementsDataQualityUpdateDataQualityLabelText";

                /// <summary>
                /// The update-failed result and instruction are separate from the plain ErrorText
                /// and InstructionErrorText.
                /// </summary>
                public const string ResultUpdateFailedText = "RequirementsDataQualityResultUpdateFailedText";

                public const string InstructionUpdateFailedText = "RequirementsDataQualityInstructionUpdateFailedText";

                public const string DataQualityDetailsTopHintText = "RequirementsDataQualityDetailsTopHintText";

                public const string DataQualityDetailsAutoDataAnalysisHeadlineText = "RequirementsDataQualityDetailsAutoDataAnalysisHeadlineText";

                public const string DataQualityDetailsManualDataClearingHeadlineText = "RequirementsDataQualityDetailsManualDataClearingHeadlineText";

                public const string DataQualityDetailsAutoDataAnalysisText = "RequirementsDataQualityDetailsAutoDataAnalysisText";

                public const string DataQualityDetailsManualDataClearingText = "RequirementsDataQualityDetailsManualDataClearingText";

                /// <summary>
                /// Two example texts for the details, numbered 1 and 2.
                /// </summary>
                public const string DataQualityDetailsExample1Text = "RequirementsDataQualityDetailsExample1Text";

                public const string DataQualityDetailsExample2Text = "RequirementsDataQualityDetailsExample2Text";

                /// <summary>
                /// An image key inside a text group, in the FI_ style of the Images group.
                /// </summary>
                public const string DqToolImage = "FI_Datei_Besen_ImageIcon";
            }

            /// <summary>
            /// Only a details caption for the hints tab.
            /// </summary>
            public static class HintsView
            {
                public const string DetailsCaptionText = "RequirementsHintsDetailsCaptionText";
            }

            /// <summary>
            /// Inspection tab: successful and failed captions, an update button and a prefix text
            /// for exceptions.
            /// </summary>
            public static class InspectionView
            {
                public const string SuccessfulCaptionText = "RequirementsInspectionSuccessfulCaptionText";

                public const string FailedCaptionText = "RequirementsInspectionFailedCaptionText";

                public const string UpdateInspectionButtonText = "RequirementsInspectionUpdateInspectionButtonText";

                public const string ExceptionPrefixText = "RequirementsInspectionExceptionPrefixText";
            }
        }

        /// <summary>
        /// The first five keys use an underscore-separated form ending in _Texts, unlike every
        /// other value here. The rest are common dialog and panel texts whose values equal their
        /// member names.
        /// </summary>
        public static class Texts
        {
            public const string Hints = "PeldeRel_Migration_Hints_Texts";

            public const string Inspections = "PeldeRel_Migration_Inspections_Texts";

            public const string MigrationErrors = "PeldeRel_Migration_Errors_Texts";

            public const string RequiredPostMigrationWork = "PeldeRel_Migration_RequiredPostWork_Texts";

            public const string OptionalPostMigrationWorks = "PeldeRel_Migration_OptionalPostMigrationWorks_Texts";

            /// <summary>
            /// Close, Cancel, Ok, Yes, No and StartMigration dialog buttons, each a separate entry.
            /// </summary>
            public const string DialogCloseText = "DialogCloseText";

            public const string DialogCancelText = "DialogCancelText";

            public const string DialogOkText = "DialogOkText";

            public const string DialogYesText = "DialogYesText";

            public const string DialogNoText = "DialogNoText";

            public const string DialogStartMigrationText = "DialogStartMigrationText";

            public const string CollapsiblePanelCaptionCollapsedText = "CollapsiblePanelCaptionCollapsedText";

            public const string ButtonShowOverviewText = "ButtonShowOverviewText";

            /// <summary>
            /// NoSelectionText is a general entry, kept here rather than in a view group.
            /// </summary>
            public const string NoSelectionText = "NoSelectionText";
        }
    }
}
