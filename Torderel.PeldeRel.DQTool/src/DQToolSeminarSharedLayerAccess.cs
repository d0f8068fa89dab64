/*
 * The DQ host example's access to the DMS seminars for the seminar plug-ins: active seminars (index state below
 * 65000) read through the shared layer's data-model access, by id (LEHRGANG_ID, the seminar's number) or key
 * (LEHRGANG_SCHLUESSEL, its identifier), and the drop-down table the seminar plug-ins show.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolSeminarSharedLayerAccess : IDQToolSeminarSharedLayerAccess
    {
        private readonly IDmsDataModelAccessService _accessService;

        public DQToolSeminarSharedLayerAccess(IDmsDataModelAccessService accessService)
        {
            _accessService = accessService;
        }

        public ISeminar GetSeminarByLehrgangId(string lehrgangId) =>
            _accessService.AsDataModelAccess<ISeminar>().Read(s => s.Number == lehrgangId).FirstOrDefault(s => s.SysIndexState < IndexState.Deleted);

        public ISeminar GetSeminarByLehrgangSchluessel(string lehrgangSchluessel) =>
            _accessService.AsDataModelAccess<ISeminar>().Read(s => s.Identifier == lehrgangSchluessel).FirstOrDefault(s => s.SysIndexState < IndexState.Deleted);

        public DataSet GetAllSeminars() => FillSeminarDataSet(ActiveSeminars());

        public int GetAllSeminarsCount() => ActiveSeminars().Count;

        public DataSet FillSeminarDataSet(IList<ISeminar> seminars) =>
            DQToolMandantSharedLayerAccess.Table(new[] { "LEHRGANG_SCHLUESSEL", "LEHRGANG_ID", "LEHRGANG_KURZNAME", "LEHRGANG_JAHR" },
                seminars.Where(s => s != null).Select(s => new object[] { s.Identifier, s.Number, s.Name, s.Year }));

        private IList<ISeminar> ActiveSeminars() => _accessService.AsDataModelAccess<ISeminar>().Read().Where(s => s.SysIndexState < IndexState.Deleted).ToList();
    }
}
