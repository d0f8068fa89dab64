/*
 * Reads the rows of the Employee browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseEmployeeReader
    {
        IList<IBrowseEmployee> ReadBrowseEmployees(string filter);

        IList<IBrowseEmployee> ReadBrowseEmployees(string filter, object preFilter);

        int GetEmployeeCount(string filter, object preFilter);

        IEmployee ReadEmployeeByBrowseEmployee(IBrowseEmployee browseEmployee);

        IList<IBrowseEmployee> GetEmptyList();
    }
}
