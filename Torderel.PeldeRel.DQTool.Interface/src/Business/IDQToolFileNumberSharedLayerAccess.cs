/*
 * The host's access to the DMS file numbers (N_KAMMER_AKTENZEICHEN) for the file-number plug-in: a file number by its
 * combined value or by area, number and year, all active file numbers and their count, and the drop-down table of a
 * list.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolFileNumberSharedLayerAccess
    {
        IFileNumber GetFileNumberByAktenzeichen(string aktenzeichen);

        IFileNumber GetFileNumberByFields(string bereich, string bereichNr, string jahr);

        DataSet GetAllFileNumbers();

        int GetFileNumberCount();

        DataSet FillFileNumberDataSet(IList<IFileNumber> fileNumbers);
    }
}
