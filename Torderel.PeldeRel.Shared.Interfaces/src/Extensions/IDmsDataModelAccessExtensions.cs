/*
 * Casts a data model access object to the extended access interface with "as". An object that does
 * not implement that interface, or a null one, yields null instead of an exception, so callers
 * must check the result before they use the extended methods.
 */
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services.Extensions
{
    /// <summary>
    /// Provides helper methods for data model access.
    /// </summary>
    public static class IDmsDataModelAccessExtensions
    {
        /// <summary>
        /// Casts the specified <see cref="IDmsDataModelAccess{TDto}" /> instance to an extended instance of this type
        /// providing additional methods.
        /// Returns <c>null</c> if no cast is possible.
        /// </summary>
        /// <typeparam name="TDto">The DTO to specify.</typeparam>
        /// <param name="dataModelAccess">The data model access instance to cast.</param>
        /// <returns>Returns the casted instance.</returns>
        public static IDmsDataModelExtendedAccess<TDto> AsExtendedAccess<TDto>(this IDmsDataModelAccess<TDto> dataModelAccess) where TDto : class, IDmsBaseDto
        {
            return dataModelAccess as IDmsDataModelExtendedAccess<TDto>;
        }
    }
}
