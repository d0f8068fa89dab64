/*
 * The wizard's strongly-typed resource class (Resources.resx beside it); the repository holds its callers only.
 */
using System.Globalization;
using System.Resources;

namespace PeldeRel.Migration.Wizard.Export
{
    /// <summary>
    /// Each property looks its string up again on every read instead of caching it, so a changed
    /// Culture or resource file shows up on the next access.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, and is then reused for the life
        /// of the process.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PeldeRel.Migration.Wizard.Export.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Left null unless set, in which case GetString falls back to the current thread's UI
        /// culture; setting it changes every property below at once.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The key literal, not the property name, must match the resx entry; an unknown key makes
        /// GetString return null rather than throw.
        /// </summary>
        internal static string DialogCloseText => ResourceManager.GetString("DialogCloseText", Culture);

        /// <summary>
        /// The DmsClassicGroupsView keys supply a caption, a title, a top hint and four column
        /// headers for the same view.
        /// </summary>
        internal static string DmsClassicGroupsViewCaptionText => ResourceManager.GetString("DmsClassicGroupsViewCaptionText", Culture);

        internal static string DmsClassicGroupsViewColumnDisplayName => ResourceManager.GetString("DmsClassicGroupsViewColumnDisplayName", Culture);

        internal static string DmsClassicGroupsViewColumnFullName => ResourceManager.GetString("DmsClassicGroupsViewColumnFullName", Culture);

        internal static string DmsClassicGroupsViewColumnGroup => ResourceManager.GetString("DmsClassicGroupsViewColumnGroup", Culture);

        internal static string DmsClassicGroupsViewColumnMemberType => ResourceManager.GetString("DmsClassicGroupsViewColumnMemberType", Culture);

        internal static string DmsClassicGroupsViewTitleText => ResourceManager.GetString("DmsClassicGroupsViewTitleText", Culture);

        internal static string DmsClassicGroupsViewTopHintText => ResourceManager.GetString("DmsClassicGroupsViewTopHintText", Culture);

        /// <summary>
        /// The Frist prefix is used as it stands in both property and key names, so a lookup only
        /// works if the resx entry is spelled the same way.
        /// </summary>
        internal static string FristDocumentsDmsListViewCaptionText => ResourceManager.GetString("FristDocumentsDmsListViewCaptionText", Culture);

        internal static string FristDocumentsDmsListViewColumnClientNameText => ResourceManager.GetString("FristDocumentsDmsListViewColumnClientNameText", Culture);

        internal static string FristDocumentsDmsListViewColumnClientNrText => ResourceManager.GetString("FristDocumentsDmsListViewColumnClientNrText", Culture);

        internal static string FristDocumentsDmsListViewColumnDateText => ResourceManager.GetString("FristDocumentsDmsListViewColumnDateText", Culture);

        internal static string FristDocumentsDmsListViewColumnDocumentIdClassicText => ResourceManager.GetString("FristDocumentsDmsListViewColumnDocumentIdClassicText", Culture);

        internal static string FristDocumentsDmsListViewColumnSubjectText => ResourceManager.GetString("FristDocumentsDmsListViewColumnSubjectText", Culture);

        internal static string FristDocumentsDmsListViewTopHintText => ResourceManager.GetString("FristDocumentsDmsListViewTopHintText", Culture);

        internal static string InvalidAreasInspectionDialogCaptionText => ResourceManager.GetString("InvalidAreasInspectionDialogCaptionText", Culture);

        internal static string InvalidAreasInspectionDialogColumnAreaIdText => ResourceManager.GetString("InvalidAreasInspectionDialogColumnAreaIdText", Culture);

        internal static string InvalidAreasInspectionDialogColumnAreaNameText => ResourceManager.GetString("InvalidAreasInspectionDialogColumnAreaNameText", Culture);

        /// <summary>
        /// This header and the next one both label document counts per area, one for case file
        /// related documents and one for client related documents.
        /// </summary>
        internal static string InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText => ResourceManager.GetString("InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText", Culture);

        internal static string InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText => ResourceManager.GetString("InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText", Culture);

        internal static string InvalidAreasInspectionDialogInstructionText => ResourceManager.GetString("InvalidAreasInspectionDialogInstructionText", Culture);

        internal static string InvalidAreasInspectionDialogTopHintText => ResourceManager.GetString("InvalidAreasInspectionDialogTopHintText", Culture);

        internal static string InvalidAreasInspectionDialogWindowTitleText => ResourceManager.GetString("InvalidAreasInspectionDialogWindowTitleText", Culture);

        /// <summary>
        /// These two texts belong to the excluded-documents dialog: its save button and its window
        /// title.
        /// </summary>
        internal static string MigrationExcludedDocumentsViewDialogSaveButtonText => ResourceManager.GetString("MigrationExcludedDocumentsViewDialogSaveButtonText", Culture);

        internal static string MigrationExcludedDocumentsViewDialogTitleText => ResourceManager.GetString("MigrationExcludedDocumentsViewDialogTitleText", Culture);

        /// <summary>
        /// To add a string, add the resx entry and a property in this same form whose key literal
        /// matches that entry exactly.
        /// </summary>
        internal static string PostMigrationWorkListMicropartTitleText => ResourceManager.GetString("PostMigrationWorkListMicropartTitleText", Culture);
    }
}
