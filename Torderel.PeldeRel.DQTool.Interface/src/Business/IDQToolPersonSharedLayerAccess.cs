/*
 * The host's access to the DMS persons (N_PERSON) for the person plug-ins: single persons by id or number, all active
 * persons and their count, and the drop-down table (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME) of a list.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolPersonSharedLayerAccess
    {
        IPerson GetPersonByPersonId(string personId);

        IPerson GetPersonByPersonNumber(string personNumber);

        DataSet GetAllPersons();

        int GetAllPersonsCount();

        DataSet FillPersonDataSet(IList<IPerson> persons);
    }
}
