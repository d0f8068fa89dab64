/*
 * Reads the rows of the Seminar browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseSeminarReader
    {
        IList<IBrowseSeminar> ReadBrowseSeminars(string filter);

        int GetSeminarCount(string filter);

        ISeminar ReadSeminarByBrowseSeminar(IBrowseSeminar browseSeminar);

        IList<IBrowseSeminar> GetEmptyList();
    }
}
