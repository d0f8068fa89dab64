/*
 * The host's access to the DMS events (N_KAMMER_EREIGNIS) for the event plug-ins: an event by its short name, and the
 * drop-down table of a list.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolEreignisSharedLayerAccess
    {
        IEvent GetEreignisByEreignisKuerzel(string ereignisKuerzel);

        DataSet FillEreignisDataSet(IList<IEvent> ereignisse);
    }
}
