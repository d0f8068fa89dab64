// Stand-in for the new DMS's user DTO (a row of the DOKORG table u_dok_benutzer): the fields its readers map.
namespace PeldeRel.Base.Interface.Dto
{
    public class UserDto
    {
        public int Id { get; set; }

        public string NukoCode { get; set; }

        public string Title { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public short RecycleBinDays { get; set; }

        public string PersonalNumber { get; set; }

        public short ListRefresh { get; set; }

        public short ResubmissionUpdate { get; set; }

        public string StatusLine { get; set; }

        public string Toolbar { get; set; }

        public string ViewToolbar { get; set; }

        public string DictationCode { get; set; }

        public string SearchToolbar { get; set; }

        public System.DateTime ResubmissionTime { get; set; }

        public int Options { get; set; }

        public string Email { get; set; }

        public string UseOutlook { get; set; }

        public string OutlookUser { get; set; }

        public short OutlookUpdate { get; set; }

        public System.DateTime OutlookTime { get; set; }

        public string OutlookFolderId { get; set; }

        public string OutlookFolderName { get; set; }

        public short TaskFilter { get; set; }

        public short MessageFilter { get; set; }

        public string CompanyToolbar { get; set; }

        public int RecentCompanyNumber { get; set; }

        public int RecentSubsidiaryNumber { get; set; }

        public string CompanySubsidiaryExclusive { get; set; }

        public string PreviewToolbar { get; set; }

        public string OverviewObjectList { get; set; }

        public string OverviewFilingPlan { get; set; }

        public string OverviewDocumentList { get; set; }

        public int OverviewSplitX { get; set; }

        public int OverviewSplitY { get; set; }

        public int PositionX { get; set; }

        public int PositionY { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public short IsMaximized { get; set; }

        public short QuickSearch { get; set; }

        public short SearchContainsText { get; set; }

        public int SearchTopN { get; set; }

        public short SearchDescription { get; set; }

        public short SearchKeywords { get; set; }

        public short SearchNumber { get; set; }

        public short SearchName { get; set; }

        public short OnPrimaryScreen { get; set; }

        public short SearchCase { get; set; }

        public short SearchAdditionalInfo { get; set; }

        public short SearchNote { get; set; }

        public short SearchVoucherNumber { get; set; }

        public short ShowAllFolders { get; set; }

        public short ShowInactiveElements { get; set; }

        public short SearchProject { get; set; }

        public short SearchAmount { get; set; }

        public short SearchDocumentNumber { get; set; }

        public short RegardOrderContext { get; set; }

        public short Status { get; set; }

        public short SearchFileType { get; set; }

        public short SearchProjectNrAkte { get; set; }

        public bool IsPoolUser { get; set; }

        public System.Guid? IamId { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsExtendedSearchActive { get; set; }

        public bool PanelOtherFieldsExpanded { get; set; }
    }
}
