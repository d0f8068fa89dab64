/*
 * Reads the rows of the CompanyNominalAccount browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseCompanyNominalAccountReader
    {
        IList<IBrowseCompanyNominalAccount> ReadBrowseCompanyNominalAccount(string filter);

        IList<IBrowseCompanyNominalAccount> ReadBrowseCompanyNominalAccount(string filter, object preFilter);

        int GetCompanyNominalAccountCount(string filter, object preFilter);

        ICompanyNominalAccount ReadCompanyNominalAccountByBrowseCompanyNominalAccount(IBrowseCompanyNominalAccount browseCompanyNominalAccount);

        IList<IBrowseCompanyNominalAccount> GetEmptyList();
    }
}
