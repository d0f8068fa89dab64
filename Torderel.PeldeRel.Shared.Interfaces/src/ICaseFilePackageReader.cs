using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Access to the case file cache in package form.
    /// </summary>
    public interface ICaseFilePackageReader : IDisposable
    {
        /// <summary>
        /// Returns the number of packages in the cache.
        /// </summary>
        /// <returns>Returns the number of packages in the cache.</returns>
        int PackageCount();

        /// <summary>
        /// Returns the number of totally existing case files.
        /// </summary>
        /// <returns>Returns the number of totally existing case files.</returns>
        int GetTotalCaseFileCountNo();

        /// <summary>
        /// Returns the count of Business Entities.
        /// </summary>
        /// <returns>The count of Business Entities.</returns>
        int GetTotalCaseFileCount();


        /// <summary>
        /// Returns the first case file package.
        /// </summary>
        /// <returns>Returns the first case file package.</returns>
        IEnumerable<ICaseFile> GetFirstPackage();

        /// <summary>
        /// Returns the next case file package.
        /// Further attempts to get packages after returning null
        /// will generate an exception.
        /// </summary>
        /// <returns>Returns the next case file package.</returns>
        IEnumerable<ICaseFile> GetNextPackage();
    }
}
