/*
 * Builds one UserDto per row of a DataTable read from the u_dok_benutzer table, copying every
 * column the table has into the matching property. UserController.GetUsers passes MapUserDtos to
 * ExecuteDataTable as its row mapper, so this is where the raw SELECT * result becomes the objects
 * that UpdateExistingUsers later writes back. Every property follows the same two steps:
 * GetValueIfContains fetches the column, or null when the column is absent, and ConvertTo turns
 * that value into the property's type. Column names come from UserColumns, so a name there that
 * differs from the real column leaves the property with whatever ConvertTo yields for null.
 */
using System.Collections.Generic;
using System.Data;
using PeldeRel.Base.Interface.Dto;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data.Extensions
{
    /// <summary>
    /// Keeps its own private column lookup, identical to the one in SenderDtoDataAccessExtensions,
    /// so each mapper stands alone.
    /// </summary>
    public static class UserDtoDataAccessExtensions
    {
        /// <summary>
        /// Returns a new list with one entry per row, in the order DataTable.Rows yields them. A
        /// table with no rows gives an empty list, and columns that the table has but UserDto lacks
        /// are simply ignored.
        /// </summary>
        public static IList<UserDto> MapUserDtos(DataTable dataTable)
        {
            var list = new List<UserDto>();

            // The foreach casts each item of the non-generic Rows collection to DataRow as it
            // goes.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Conversions follow each property's type. Counters, positions and sizes such as
                // Width or SearchTopN become int, most flags and filters become short, the two
                // time columns become DateTime, and benutzerguid becomes a nullable Guid.
                // IsPoolUser, IsDeleted, IsExtendedSearchActive and PanelOtherFieldsExpanded
                // become bool by comparing the short with 1, so a stored 1 gives true while 0, 2
                // or -1 all give false. UseOutlook stays a string.
                var item = new UserDto
                {
                    Id = GetValueIfContains(dataRow, UserColumns.Id).ConvertTo<int>(),
                    NukoCode = GetValueIfContains(dataRow, UserColumns.NukoCode).ConvertTo<string>(),
                    Title = GetValueIfContains(dataRow, UserColumns.Title).ConvertTo<string>(),
                    LastName = GetValueIfContains(dataRow, UserColumns.LastName).ConvertTo<string>(),
                    FirstName = GetValueIfContains(dataRow, UserColumns.FirstName).ConvertTo<string>(),
                    Phone = GetValueIfContains(dataRow, UserColumns.Phone).ConvertTo<string>(),
                    Fax = GetValueIfContains(dataRow, UserColumns.Fax).ConvertTo<string>(),
                    RecycleBinDays = GetValueIfContains(dataRow, UserColumns.RecycleBinDays).ConvertTo<short>(),
                    PersonalNumber =
                        GetValueIfContains(dataRow, UserColumns.PersonalNumber).ConvertTo<string>(),
                    ListRefresh =
                        GetValueIfContains(dataRow, UserColumns.ListRefresh).ConvertTo<short>(),
                    ResubmissionUpdate =
                        GetValueIfContains(dataRow, UserColumns.ResubmissionUpdate).ConvertTo<short>(),
                    StatusLine = GetValueIfContains(dataRow, UserColumns.StatusLine).ConvertTo<string>(),
                    Toolbar = GetValueIfContains(dataRow, UserColumns.Toolbar).ConvertTo<string>(),
                    ViewToolbar = GetValueIfContains(dataRow, UserColumns.ViewToolbar).ConvertTo<string>(),
                    DictationCode =
                        GetValueIfContains(dataRow, UserColumns.DictationCode).ConvertTo<string>(),
                    SearchToolbar =
                        GetValueIfContains(dataRow, UserColumns.SearchToolbar).ConvertTo<string>(),
                    ResubmissionTime =
                        GetValueIfContains(dataRow, UserColumns.ResubmissionTime).ConvertTo<System.DateTime>(),
                    Options = GetValueIfContains(dataRow, UserColumns.Options).ConvertTo<int>(),
                    Email = GetValueIfContains(dataRow, UserColumns.Email).ConvertTo<string>(),
                    UseOutlook =
                        GetValueIfContains(dataRow, UserColumns.UseOutlook).ConvertTo<string>(),
                    OutlookUser =
                        GetValueIfContains(dataRow, UserColumns.OutlookUser).ConvertTo<string>(),
                    OutlookUpdate =
                        GetValueIfContains(dataRow, UserColumns.OutlookUpdate).ConvertTo<short>(),
                    OutlookTime =
                        GetValueIfContains(dataRow, UserColumns.OutlookTime).ConvertTo<System.DateTime>(),
                    OutlookFolderId =
                        GetValueIfContains(dataRow, UserColumns.OutlookFolderId).ConvertTo<string>(),
                    OutlookFolderName =
                        GetValueIfContains(dataRow, UserColumns.OutlookFolderName).ConvertTo<string>(),
                    TaskFilter = GetValueIfContains(dataRow, UserColumns.TaskFilter).ConvertTo<short>(),
                    MessageFilter =
                        GetValueIfContains(dataRow, UserColumns.MessageFilter).ConvertTo<short>(),
                    CompanyToolbar =
                        GetValueIfContains(dataRow, UserColumns.CompanyToolbar).ConvertTo<string>(),
                    RecentCompanyNumber =
                        GetValueIfContains(dataRow, UserColumns.RecentCompanyNumber).ConvertTo<int>(),
                    RecentSubsidiaryNumber =
                        GetValueIfContains(dataRow, UserColumns.RecentSubsidiaryNumber).ConvertTo<int>(),
                    CompanySubsidiaryExclusive =
                        GetValueIfContains(dataRow, UserColumns.CompanySubsidiaryExclusive).ConvertTo<string>(),
                    PreviewToolbar =
                        GetValueIfContains(dataRow, UserColumns.PreviewToolbar).ConvertTo<string>(),
                    OverviewObjectList =
                        GetValueIfContains(dataRow, UserColumns.OverviewObjectList).ConvertTo<string>(),
                    OverviewFilingPlan =
                        GetValueIfContains(dataRow, UserColumns.OverviewFilingPlan).ConvertTo<string>(),
                    OverviewDocumentList =
                        GetValueIfContains(dataRow, UserColumns.OverviewDocumentList).ConvertTo<string>(),
                    OverviewSplitX =
                        GetValueIfContains(dataRow, UserColumns.OverviewSplitX).ConvertTo<int>(),
                    OverviewSplitY =
                        GetValueIfContains(dataRow, UserColumns.OverviewSplitY).ConvertTo<int>(),
                    PositionX = GetValueIfContains(dataRow, UserColumns.PositionX).ConvertTo<int>(),
                    PositionY = GetValueIfContains(dataRow, UserColumns.PositionY).ConvertTo<int>(),
                    Width = GetValueIfContains(dataRow, UserColumns.Width).ConvertTo<int>(),
                    Height = GetValueIfContains(dataRow, UserColumns.Height).ConvertTo<int>(),
                    IsMaximized =
                        GetValueIfContains(dataRow, UserColumns.IsMaximized).ConvertTo<short>(),
                    QuickSearch =
                        GetValueIfContains(dataRow, UserColumns.QuickSearch).ConvertTo<short>(),
                    SearchContainsText =
                        GetValueIfContains(dataRow, UserColumns.SearchContainsText).ConvertTo<short>(),
                    SearchTopN = GetValueIfContains(dataRow, UserColumns.SearchTopN).ConvertTo<int>(),
                    SearchDescription =
                        GetValueIfContains(dataRow, UserColumns.SearchDescription).ConvertTo<short>(),
                    SearchKeywords =
                        GetValueIfContains(dataRow, UserColumns.SearchKeywords).ConvertTo<short>(),
                    SearchNumber =
                        GetValueIfContains(dataRow, UserColumns.SearchNumber).ConvertTo<short>(),
                    SearchName = GetValueIfContains(dataRow, UserColumns.SearchName).ConvertTo<short>(),
                    OnPrimaryScreen =
                        GetValueIfContains(dataRow, UserColumns.OnPrimaryScreen).ConvertTo<short>(),
                    SearchCase = GetValueIfContains(dataRow, UserColumns.SearchCase).ConvertTo<short>(),
                    SearchAdditionalInfo =
                        GetValueIfContains(dataRow, UserColumns.SearchAdditionalInfo).ConvertTo<short>(),
                    SearchNote =
                        GetValueIfContains(dataRow, UserColumns.SearchNote).ConvertTo<short>(),
                    SearchVoucherNumber =
                        GetValueIfContains(dataRow, UserColumns.SearchVoucherNumber).ConvertTo<short>(),
                    ShowAllFolders =
                        GetValueIfContains(dataRow, UserColumns.ShowAllFolders).ConvertTo<short>(),
                    ShowInactiveElements =
                        GetValueIfContains(dataRow, UserColumns.ShowInactiveElements).ConvertTo<short>(),
                    SearchProject =
                        GetValueIfContains(dataRow, UserColumns.SearchProject).ConvertTo<short>(),
                    SearchAmount =
                        GetValueIfContains(dataRow, UserColumns.SearchAmount).ConvertTo<short>(),
                    SearchDocumentNumber =
                        GetValueIfContains(dataRow, UserColumns.SearchDocumentNumber).ConvertTo<short>(),
                    RegardOrderContext =
                        GetValueIfContains(dataRow, UserColumns.RegardOrderContext).ConvertTo<short>(),
                    Status = GetValueIfContains(dataRow, UserColumns.Status).ConvertTo<short>(),
                    SearchFileType =
                        GetValueIfContains(dataRow, UserColumns.SearchFileType).ConvertTo<short>(),
                    SearchProjectNrAkte =
                        GetValueIfContains(dataRow, UserColumns.SearchProjectNrAkte).ConvertTo<short>(),
                    IsPoolUser =
                        GetValueIfContains(dataRow, UserColumns.IsPoolUser).ConvertTo<short>() == 1,
                    IamId = GetValueIfContains(dataRow, UserColumns.IamId).ConvertTo<System.Guid?>(),
                    IsDeleted =
                        GetValueIfContains(dataRow, UserColumns.IsDeleted).ConvertTo<short>() == 1,
                    IsExtendedSearchActive =
                        GetValueIfContains(dataRow, UserColumns.IsExtendedSearchActive).ConvertTo<short>() == 1,
                    PanelOtherFieldsExpanded =
                        GetValueIfContains(dataRow, UserColumns.PanelOtherFieldsExpanded).ConvertTo<short>() == 1
                };

                // Each row yields exactly one UserDto, with no row skipped or merged, so duplicate
                // rows produce duplicate entries.
                list.Add(item);
            }

            // The list is returned unfiltered, so users with IsDeleted true are included like any
            // other.
            return list;
        }
        
        /// <summary>
        /// Declared as an extension on DataRow but called here in static form. It returns null when
        /// the row's table has no column of that name, which lets the mapping work on tables that
        /// lack some columns.
        /// </summary>
        private static object GetValueIfContains(this DataRow row, string columnName)
        {
            // Contains looks at the schema, not the cell, so an existing column holding a database
            // null still returns DBNull.Value and leaves its handling to ConvertTo.
            return row.Table.Columns.Contains(columnName) == false
                ? null
                : row[columnName];
        }
    }
}
