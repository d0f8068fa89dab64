// The project's own: the generated resource-key class of another version of the wizard; each key's value is its name, as the entries of the resource store are named, written from its callers (no file of this part held it).
namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Resource keys as string constants, each equal to its own name, so callers can look up
    /// resource entries by a named constant instead of a literal. The lookup uses only the string
    /// value, which must match the entry name exactly, so renaming a constant without its value
    /// leaves the lookup unchanged.
    /// </summary>
    public static class RegisterTorderel_Dms_Migration_WizardResourceKeys
    {
        /// <summary>
        /// Keys in the AclListView group cover the caption, the instruction texts, the column
        /// headers, the two instruction buttons and the title of one list dialog.
        /// </summary>
        public const string AclListViewArpCaptionText = "AclListViewArpCaptionText";
        public const string AclListViewArpInstructionText = "AclListViewArpInstructionText";
        /// <summary>
        /// A second instruction key beside the one above, so a caller can pick between two
        /// instruction texts for the same dialog.
        /// </summary>
        public const string AclListViewArpInstructionWhenBrvIsDisabledText = "AclListViewArpInstructionWhenBrvIsDisabledText";
        public const string AclListViewColumnAssignmentText = "AclListViewColumnAssignmentText";
        public const string AclListViewColumnDescriptionText = "AclListViewColumnDescriptionText";
        public const string AclListViewColumnDestDmsDomainText = "AclListViewColumnDestDmsDomainText";
        public const string AclListViewColumnDestDomainChanger = "AclListViewColumnDestDomainChanger";
        public const string AclListViewColumnDestDomainText = "AclListViewColumnDestDomainText";
        public const string AclListViewColumnDomainText = "AclListViewColumnDomainText";
        public const string AclListViewColumnMemberText = "AclListViewColumnMemberText";
        public const string AclListViewColumnNameText = "AclListViewColumnNameText";
        public const string AclListViewColumnRightsText = "AclListViewColumnRightsText";
        public const string AclListViewInstructionButton1Text = "AclListViewInstructionButton1Text";
        public const string AclListViewInstructionButton2Text = "AclListViewInstructionButton2Text";
        public const string AclListViewTitleText = "AclListViewTitleText";
        public const string DialogCloseText = "DialogCloseText";
        /// <summary>
        /// Keys with this prefix belong to a second list dialog: its caption, its columns and its
        /// top hint.
        /// </summary>
        public const string DocumentsWithShortenNotesListViewCaptionText = "DocumentsWithShortenNotesListViewCaptionText";
        public const string DocumentsWithShortenNotesListViewColumnClientNameText = "DocumentsWithShortenNotesListViewColumnClientNameText";
        public const string DocumentsWithShortenNotesListViewColumnClientNrText = "DocumentsWithShortenNotesListViewColumnClientNrText";
        public const string DocumentsWithShortenNotesListViewColumnDocumentIdClassicText = "DocumentsWithShortenNotesListViewColumnDocumentIdClassicText";
        public const string DocumentsWithShortenNotesListViewColumnSubjectText = "DocumentsWithShortenNotesListViewColumnSubjectText";
        public const string DocumentsWithShortenNotesListViewTopHintText = "DocumentsWithShortenNotesListViewTopHintText";
        /// <summary>
        /// Not every key ends in Text, and the key string is the same kind of value whatever the
        /// entry holds.
        /// </summary>
        public const string PI_Rechteverwaltung_ImageIcon = "PI_Rechteverwaltung_ImageIcon";
        public const string PostMigrationWorkListMicropartTitleText = "PostMigrationWorkListMicropartTitleText";
        public const string Uhr_24x24_animation = "Uhr_24x24_animation";
        public const string WaitDialogText = "WaitDialogText";
    }
}
