namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// A manager for accessing collections of <see cref="IEvent"/> entities.
    /// </summary>
    public interface IEventDataManager
    {
        /// <summary>
        /// Stores all provided <see cref="IEvent"/>s.
        /// </summary>
        /// <remarks>
        /// This method should use optimized update strategies like inserting updating or batching
        /// entities should be considered to maximize performance.
        /// </remarks>
        /// <param name="eventList">The <see cref="IEvent"/>s to store.</param>
        void SaveEvents(IList<IEvent> eventList);

        /// <summary>
        /// Stores all provided <see cref="IEvent"/>.
        /// </summary>
        /// <remarks>
        /// This method should use an <see cref="SaveEvents"/> for single objects.
        /// </remarks>
        /// <param name="kammerEvent">The <see cref="IEvent"/>s to store.</param>
        void SaveEvent(IEvent kammerEvent);
    }
}
