/*
 * One row of the CompanyNominalAccount browse dialog (BrowseCompanyNominalAccount, or the blank row of EmptyBrowseCompanyNominalAccount): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseCompanyNominalAccount
    {
        string Id { get; }

        string CompanyNominalAccountNumber { get; }

        string CompanyNominalAccountName { get; }

        int? ClientNumber { get; }
    }
}
