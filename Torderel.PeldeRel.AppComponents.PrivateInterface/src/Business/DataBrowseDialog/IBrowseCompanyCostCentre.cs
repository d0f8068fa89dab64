/*
 * One row of the CompanyCostCentre browse dialog (BrowseCompanyCostCentre, or the blank row of EmptyBrowseCompanyCostCentre): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseCompanyCostCentre
    {
        string Id { get; }

        string CompanyCostCentreNumber { get; }

        string CompanyCostCentreShortName { get; }

        string CompanyCostCentreLongName { get; }

        int? ClientNumber { get; }
    }
}
