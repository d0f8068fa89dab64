/*
 * Reads the rows of the Person browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowsePersonReader
    {
        IList<IBrowsePerson> ReadBrowsePersons(string filter);

        int GetPersonCount(string filter);

        IPerson ReadPersonByBrowsePerson(IBrowsePerson browsePerson);

        IList<IBrowsePerson> GetEmptyList();
    }
}
