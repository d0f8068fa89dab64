/*
 * Casts a data model access object for mail documents to its extended mail access interface using
 * "as". The result is null both when the object lacks that interface and when the object itself is
 * null. Callers must therefore check for null before they use the extra methods.
 */
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services.Extensions
{
    /// <summary>
    /// Provides helper methods for mail data model access.
    /// </summary>
    public static class IDmsMailDataModelAccessExtensions
    {
        /// <summary>
        /// Casts the specified <see cref="IDmsDataModelAccess{TDto}" /> instance to an extended instance of this type
        /// providing additional methods.
        /// Returns <c>null</c> if no cast is possible.
        /// </summary>
        /// <typeparam name="TDto">The DTO to specify.</typeparam>
        /// <param name="dataModelAccess">The data model access instance to cast.</param>
        /// <returns>Returns the casted instance.</returns>
        public static IDmsMailDataModelExtendedAccess<TDto> AsMailExtendedAccess<TDto>(this IDmsDataModelAccess<TDto> dataModelAccess) where TDto : class, IDmsDocument
        {
            return dataModelAccess as IDmsMailDataModelExtendedAccess<TDto>;
        }
    }
}
