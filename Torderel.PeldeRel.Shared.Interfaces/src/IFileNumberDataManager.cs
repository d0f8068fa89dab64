namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// A manager for accessing collections of <see cref="IFileNumber"/> entities.
    /// </summary>
    public interface IFileNumberDataManager
    {
        /// <summary>
        /// Stores all provided <see cref="IFileNumber"/>s.
        /// </summary>
        /// <remarks>
        /// This method should use optimized update strategies like inserting updating or batching
        /// entities should be considered to maximize performance.
        /// </remarks>
        /// <param name="fileNumberList">The <see cref="IFileNumber"/>s to store.</param>
        void SaveFileNumbers(IList<IFileNumber> fileNumberList);

        /// <summary>
        /// Stores all provided <see cref="IFileNumber"/>.
        /// </summary>
        /// <remarks>
        /// This method should use an <see cref="SaveFileNumbers"/> for single objects.
        /// </remarks>
        /// <param name="fileNumber">The <see cref="IFileNumber"/>s to store.</param>
        void SaveFileNumber(IFileNumber fileNumber);
    }
}
