/*
 * Holds the string keys under which the work items of the data lookup dialogs are registered and
 * found, one key per kind of lookup, grouped in the nested WorkitemKeys class.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface;

/// <summary>
/// Only a container for the nested constants; it has no members of its own.
/// </summary>
public class DataBrowseDialogConstants
{
        /// <summary>
        /// WorkitemKeys
        /// </summary>
        public static class WorkitemKeys
        {
            /// <summary>
            /// Each key is compared as the whole string, so callers must use these constants rather
            /// than build a key from a constant's name. The first five values end in
            /// DataBrowseWorkitem and the rest do not, and the value of EmployeeBrowseWorkitem ends
            /// in EmployeeWorkitem.
            /// </summary>
            public const string ClientBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.ClientDataBrowseWorkitem";
            public const string PersonBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.PersonDataBrowseWorkitem";
            public const string SeminarBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.SeminarDataBrowseWorkitem";
            public const string EventBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.EventDataBrowseWorkitem";
            public const string FileNumberBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.FileNumberDataBrowseWorkitem";
            public const string CasefileBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.CasefileBrowseWorkitem";
            public const string OrderBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.OrderBrowseWorkitem";
            public const string DebCredBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.DebCredBrowseWorkitem";
            public const string CompanyNominalAccountWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.CompanyNominalAccountWorkitem";
            public const string CompanyCostUnitWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.CompanyCostUnitWorkitem";
            public const string CompanyCostCentreWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.CompanyCostCentreWorkitem";
            public const string EmployeeBrowseWorkitem = "Torderel.PeldeRel.AppComponents.DataBrowseDialog.EmployeeWorkitem";
        }
}
