/*
 * The DQ host example's access to the DMS events for the event plug-ins: an event by its short name (EREIGNIS_KÜRZEL,
 * the event's identifier) read through the shared layer's data-model access, and the drop-down table the event
 * plug-in shows (short name, type, committee, year).
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolEreignisSharedLayerAccess : IDQToolEreignisSharedLayerAccess
    {
        private readonly IDmsDataModelAccessService _accessService;

        public DQToolEreignisSharedLayerAccess(IDmsDataModelAccessService accessService)
        {
            _accessService = accessService;
        }

        public IEvent GetEreignisByEreignisKuerzel(string ereignisKuerzel) =>
            _accessService.AsDataModelAccess<IEvent>().Read(e => e.Identifier == ereignisKuerzel).FirstOrDefault();

        public DataSet FillEreignisDataSet(IList<IEvent> ereignisse) =>
            DQToolMandantSharedLayerAccess.Table(new[] { "EREIGNIS_KÜRZEL", "EREIGNIS_TYP", "EREIGNIS_GREMIUM", "EREIGNIS_JAHR" },
                ereignisse.Where(e => e != null).Select(e => new object[] { e.Identifier, e.Number, e.Name, e.Year }));
    }
}
