/*
 * Finds events for a browse dialog by a free-text filter and turns them into browse rows, with no
 * client limit. EventDtoToBrowseEvents swaps a null filter for an empty one, reads through
 * ReadEventsByFilter and maps each event with TransformEvent, while GetEventCount counts with the
 * same predicate. A chosen row is resolved back to its event through its Identifier, and data
 * access uses one lazily fetched service per instance.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    ///    Reader to read all availiable events
    /// </summary>
    [Service(typeof (IDataBrowseEventReader))]
    public class DataBrowseEventReader : IDataBrowseEventReader
    {
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        /// <summary>
        /// The lookup repeats on each access while GetService returns null.
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessSerice =>
            _dmsDataModelAccessService ?? (_dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null));

        public IList<IBrowseEvent> ReadBrowseEvents(string filter)
        {
            return EventDtoToBrowseEvents(filter);
        }

        /// <summary>
        /// Counts events whose Identifier, Name or Number contains the filter, the same predicate
        /// as ReadEventsByFilter; an empty filter counts every event with non-null fields.
        /// </summary>
        public int GetEventCount(string filter)
        {
            int result = 0;
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                IDmsDataModelAccess<IEvent> dataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IEvent>();

                if (null != dataModelAccess)
                {
                    string localFilter = string.Copy(filter);
                    result =
                        dataModelAccess.AsExtendedAccess()
                                       .QueryOperator(
                                                      c =>
                                                      c.Identifier.Contains(localFilter) ||
                                                      c.Name.Contains(localFilter) || c.Number.Contains(localFilter))
                                       .Count();
                }
            }
            catch (Exception ex)
            {
                // Recorded under this method's module code and rethrown unchanged.
                DmsRecorder.RecordError(DataBrowseModule.GetEventCount, ex);
                throw;
            }

            return result;
        }

        /// <summary>
        /// A null row or missing data access returns null without a query.
        /// </summary>
        public IEvent ReadEventByBrowseEvent(IBrowseEvent browseEvent)
        {
            IDmsDataModelAccess<IEvent> dataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IEvent>();

            IEvent dtoEvent = null;
            if ((null != browseEvent) && (null != dataModelAccess))
            {
                // An Id that is null or empty cannot identify an event, so this throws a business
                // exception before any query is made.
                if (String.IsNullOrEmpty(browseEvent.Id))
                {
                    throw new DmsAppComponentsBusinessException(
                        "Kein eindeutiger Schlüssel für das ausgewählte Event vorhanden (EREIGNIS_KÜRZEL ist <NULL>)");
                }

                dtoEvent = dataModelAccess.ReadSingle(c => c.Identifier == browseEvent.Id);
            }

            return dtoEvent;
        }

        /// <summary>
        /// Holds one placeholder row, so Count is 1.
        /// </summary>
        public IList<IBrowseEvent> GetEmptyList()
        {
            return new List<IBrowseEvent> {new EmptyBrowseEvent()};
        }

        /// <summary>
        /// Returns a new empty list when data access is null; expects a non-null filter, which
        /// EventDtoToBrowseEvents guarantees.
        /// </summary>
        private IList<IEvent> ReadEventsByFilter(string filter)
        {
            IList<IEvent> events = new List<IEvent>();

            try
            {
                IDmsDataModelAccess<IEvent> dataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IEvent>();

                if (null != dataModelAccess)
                {
                    string localFilter = string.Copy(filter);
                    events = dataModelAccess.Read(c => c.Identifier.Contains(localFilter) || c.Name.Contains(localFilter) ||
                                                  c.Number.Contains(localFilter)).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadEventsByFilter, ex);
                throw;
            }

            return events;
        }

        /// <summary>
        /// A null filter becomes empty, listing every event.
        /// </summary>
        private IList<IBrowseEvent> EventDtoToBrowseEvents(string filter)
        {
            if (null == filter)
            {
                filter = string.Empty;
            }

            IList<IEvent> events = ReadEventsByFilter(filter);
            IList<IBrowseEvent> browseEvents = new List<IBrowseEvent>();

            foreach (IEvent dtoEvent in events)
            {
                IBrowseEvent browseEvent = TransformEvent(dtoEvent);
                if (browseEvent != null)
                {
                    browseEvents.Add(browseEvent);
                }
            }
            return browseEvents;
        }

        /// <summary>
        /// Id takes Identifier, which ReadEventByBrowseEvent matches on; Year is carried into the
        /// row as well.
        /// </summary>
        private IBrowseEvent TransformEvent(IEvent Event)
        {
            BrowseEvent result = new BrowseEvent();
            {
                result.Id = Event.Identifier;
                result.Name = Event.Name;
                result.Number = Event.Number;
                result.Year = Event.Year;
            }
            return result;
        }
    }
}
