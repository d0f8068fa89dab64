/*
 * One row of the CompanyCostUnit browse dialog (BrowseCompanyCostUnit, or the blank row of EmptyBrowseCompanyCostUnit): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseCompanyCostUnit
    {
        string Id { get; }

        string CompanyCostUnitNumber { get; }

        string CompanyCostUnitShortName { get; }

        string CompanyCostUnitLongName { get; }

        int? ClientNumber { get; }
    }
}
