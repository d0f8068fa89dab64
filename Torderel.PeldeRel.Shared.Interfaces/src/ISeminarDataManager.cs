namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// A manager for accessing collections of <see cref="ISeminar"/> entities.
    /// </summary>
    public interface ISeminarDataManager
    {
        /// <summary>
        /// Stores all provided <see cref="ISeminar"/>s.
        /// </summary>
        /// <remarks>
        /// This method should use optimized update strategies like inserting updating or batching
        /// entities should be considered to maximize performance.
        /// </remarks>
        /// <param name="seminarList">The <see cref="ISeminar"/>s to store.</param>
        void SaveSeminars(IList<ISeminar> seminarList);

        /// <summary>
        /// Stores all provided <see cref="ISeminar"/>.
        /// </summary>
        /// <remarks>
        /// This method should use an <see cref="SaveSeminars"/> for single objects.
        /// </remarks>
        /// <param name="seminar">The <see cref="ISeminar"/>s to store.</param>
        void SaveSeminar(ISeminar seminar);
    }
}
