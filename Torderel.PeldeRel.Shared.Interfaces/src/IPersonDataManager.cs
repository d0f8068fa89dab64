namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// A manager for accessing collections of <see cref="IPerson"/> entities.
    /// </summary>
    public interface IPersonDataManager
    {
        /// <summary>
        /// Stores all provided <see cref="IPerson"/>s.
        /// </summary>
        /// <remarks>
        /// This method should use optimized update strategies like inserting updating or batching
        /// entities should be considered to maximize performance.
        /// </remarks>
        /// <param name="personList">The <see cref="IPerson"/>s to store.</param>
        void SavePersons(IList<IPerson> personList);

        /// <summary>
        /// Stores all provided <see cref="IPerson"/>.
        /// </summary>
        /// <remarks>
        /// This method should use an <see cref="SavePersons"/> for single objects.
        /// </remarks>
        /// <param name="person">The <see cref="IPerson"/>s to store.</param>
        void SavePerson(IPerson person);
    }
}
