/*
 * Reads the rows of the FileNumber browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseFileNumberReader
    {
        IList<IBrowseFileNumber> ReadBrowseFileNumbers(string filter);

        int GetFileNumberCount(string filter);

        IFileNumber ReadFileNumberByBrowseFileNumber(IBrowseFileNumber browseFileNumber);

        IList<IBrowseFileNumber> GetEmptyList();
    }
}
