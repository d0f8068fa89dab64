/*
 * The DQ host example's access to the DMS file numbers for the file-number plug-in: active file numbers (index state
 * up to 65000 excluded) read through the shared layer's data-model access, by the combined value or by area, number
 * and year, and the drop-down table the plug-in shows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolFileNumberSharedLayerAccess : IDQToolFileNumberSharedLayerAccess
    {
        private readonly IDmsDataModelAccessService _accessService;

        public DQToolFileNumberSharedLayerAccess(IDmsDataModelAccessService accessService)
        {
            _accessService = accessService;
        }

        public IFileNumber GetFileNumberByAktenzeichen(string aktenzeichen) =>
            _accessService.AsDataModelAccess<IFileNumber>().Read(f => f.Identifier == aktenzeichen).FirstOrDefault(f => f.SysIndexState < IndexState.Deleted);

        public IFileNumber GetFileNumberByFields(string bereich, string bereichNr, string jahr) =>
            ActiveFileNumbers().FirstOrDefault(f => f.Area == bereich && f.Number.ToString() == bereichNr && f.Year == jahr);

        public DataSet GetAllFileNumbers() => FillFileNumberDataSet(ActiveFileNumbers());

        public int GetFileNumberCount() => ActiveFileNumbers().Count;

        public DataSet FillFileNumberDataSet(IList<IFileNumber> fileNumbers) =>
            DQToolMandantSharedLayerAccess.Table(new[] { "AKTENZEICHEN", "AZ_BEREICH", "AZ_BEREICHNR", "AZ_JAHR", "AZ_ZUSATZ", "AZ_BEZEICHNUNG" },
                fileNumbers.Where(f => f != null).Select(f => new object[] { f.Identifier, f.Area, f.Number, f.Year, f.Addition, f.Description }));

        private IList<IFileNumber> ActiveFileNumbers() => _accessService.AsDataModelAccess<IFileNumber>().Read().Where(f => f.SysIndexState < IndexState.Deleted).ToList();
    }
}
