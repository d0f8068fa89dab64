/*
 * Reads the rows of the case-file browse dialog from the DMS: the rows matching a filter (optionally narrowed by a
 * client or order picked before), their count, the case file of a picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseCasefileReader
    {
        IList<IBrowseCasefile> ReadBrowseCasefiles(string filter);

        IList<IBrowseCasefile> ReadBrowseCasefiles(string filter, object preFilter);

        ICaseFile ReadCasefileByBrowseCasefile(IBrowseCasefile browseCasefile);

        int GetCasefileCount(string filter, object preFilter);

        IList<IBrowseCasefile> GetEmptyList();
    }
}
