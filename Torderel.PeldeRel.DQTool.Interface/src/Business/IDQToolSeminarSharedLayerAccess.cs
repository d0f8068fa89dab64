/*
 * The host's access to the DMS seminars (N_LEHRGANG) for the seminar plug-ins: a seminar by id or key, all active
 * seminars and their count, and the drop-down table of a list.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolSeminarSharedLayerAccess
    {
        ISeminar GetSeminarByLehrgangId(string lehrgangId);

        ISeminar GetSeminarByLehrgangSchluessel(string lehrgangSchluessel);

        DataSet GetAllSeminars();

        int GetAllSeminarsCount();

        DataSet FillSeminarDataSet(IList<ISeminar> seminars);
    }
}
