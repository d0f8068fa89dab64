/*
 * Column names of the u_dok_benutzer table, used in two ways: as lookup keys when MapUserDtos
 * reads a row, and as parameter keys when UserController builds its UPDATE. Changing a value here
 * affects both uses. For the update keys, the value must stay equal to the statement's placeholder
 * without its '@'.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
    /// <summary>
    /// Holds only constants, and lookups go by name, so the order here carries no meaning.
    /// </summary>
    public static class UserColumns
    {
        // u_dok_benutzer
        public const string Id = "benutzerid";
        public const string NukoCode = "kuerzel";
        public const string PersonalNumber = "personalnummer";
        public const string DictationCode = "diktatkuerzel";
        public const string LastName = "name";
        public const string FirstName = "vorname";
        /// <summary>
        /// Read as a short and turned into a bool by comparing it with 1.
        /// </summary>
        public const string IsPoolUser = "istpoolbenutzer";
        /// <summary>
        /// Mapped to a nullable Guid.
        /// </summary>
        public const string IamId = "benutzerguid";

        /// <summary>
        /// Title, Phone and Fax, together with Email and DictationCode, are the columns the update
        /// writes; all other columns are only read.
        /// </summary>
        public const string Title = "anrede";
        public const string Phone = "telefon";
        public const string Fax = "telefax";

        /// <summary>
        /// From here on, apart from Email, columns are only read into UserDto and never written
        /// back by UserController's update.
        /// </summary>
        public const string RecycleBinDays = "papierkorbtage";
        public const string ListRefresh = "listenaktualisierung";
        public const string ResubmissionUpdate = "wiedervorlageupdate";
        public const string StatusLine = "statuszeile";
        public const string Toolbar = "symbolleiste";
        public const string ViewToolbar = "ansichtsymbolleiste";
        public const string SearchToolbar = "suchbedsymbolleiste";
        public const string ResubmissionTime = "wiedervorlagezeit";
        public const string Options = "optionen";
        public const string Email = "email";
        public const string UseOutlook = "outlookverwenden";
        public const string OutlookUser = "outlookbenutzer";
        public const string OutlookUpdate = "outlookupdate";
        public const string OutlookTime = "outlookzeit";
        public const string OutlookFolderId = "outlookfolderid";
        public const string OutlookFolderName = "outlookfoldername";
        public const string TaskFilter = "aufgabenfilter";
        public const string MessageFilter = "nachrichtenfilter";
        public const string CompanyToolbar = "untsymbolleiste";
        public const string RecentCompanyNumber = "recentuntnr";
        public const string RecentSubsidiaryNumber = "recentnlnr";
        public const string CompanySubsidiaryExclusive = "untnlexklusiv";
        public const string PreviewToolbar = "previewsymbolleiste";
        public const string OverviewObjectList = "uebersichtobjektliste";
        public const string OverviewFilingPlan = "uebersichtablagerahmen";
        public const string OverviewDocumentList = "uebersichtdokumentliste";
        public const string OverviewSplitX = "uebersichtsplitx";
        public const string OverviewSplitY = "uebersichtsplity";
        public const string PositionX = "positionx";
        public const string PositionY = "positiony";
        public const string Width = "breite";
        public const string Height = "hoehe";
        public const string IsMaximized = "ismaximized";
        public const string QuickSearch = "quicksearch";
        public const string SearchContainsText = "searchcontains";
        public const string SearchTopN = "searchtopn";
        public const string SearchDescription = "searchdescription";
        public const string SearchKeywords = "searchkeywords";
        public const string SearchNumber = "searchnumber";
        public const string SearchName = "searchname";
        public const string OnPrimaryScreen = "onprimaryscreen";
        public const string SearchCase = "searchcase";
        public const string SearchAdditionalInfo = "searchadditionalinfo";
        public const string SearchNote = "searchnote";
        public const string SearchVoucherNumber = "searchvouchernumber";
        public const string ShowAllFolders = "ablagekomplett";
        public const string ShowInactiveElements = "zeigeinaktiveelemente";
        public const string SearchProject = "searchproject";
        public const string SearchAmount = "searchamount";
        public const string SearchDocumentNumber = "searchdocumentnumber";
        public const string RegardOrderContext = "regardordercontext";
        public const string Status = "status";
        public const string SearchFileType = "searchfiletype";
        public const string SearchProjectNrAkte = "searchprojectnrakte";

        /// <summary>
        /// Another short flag mapped to bool by comparing with 1; rows where it is set are still
        /// returned by the mapping.
        /// </summary>
        public const string IsDeleted = "geloescht";
        public const string IsExtendedSearchActive = "isextendedsearchactive";
        public const string PanelOtherFieldsExpanded = "panelweiterefelderExpanded";
    }
}
