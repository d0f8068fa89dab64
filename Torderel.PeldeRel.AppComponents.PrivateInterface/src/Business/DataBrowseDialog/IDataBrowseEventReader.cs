/*
 * Reads the rows of the Event browse dialog from the DMS: the rows matching a filter, their count, the domain object of a
 * picked row, and the blank list.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IDataBrowseEventReader
    {
        IList<IBrowseEvent> ReadBrowseEvents(string filter);

        int GetEventCount(string filter);

        IEvent ReadEventByBrowseEvent(IBrowseEvent browseEvent);

        IList<IBrowseEvent> GetEmptyList();
    }
}
