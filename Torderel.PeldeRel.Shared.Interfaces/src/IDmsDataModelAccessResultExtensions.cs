/*
 * Extension methods that let callers add filters to a data model access result through its public
 * interface. Where reaches the internal interface through AsDmsDataModelAccessResultInternal,
 * passes the expression to it, and returns the very same result object. Calls can therefore be
 * chained, and every filter lands on that one instance. The cast helper uses "as", so it gives
 * null instead of throwing when the object does not implement the internal interface.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using System;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Provides helper methods for data model access results.
    /// </summary>
    public static class IDmsDataModelAccessResultExtensions
    {
        /// <summary>
        /// Adds the specified filter expression to the data model access result.
        /// </summary>
        /// <typeparam name="TDto">The DTO to specify.</typeparam>
        /// <param name="result">The data model access result to filter.</param>
        /// <param name="filterExpression">The expression to filter by.</param>
        /// <returns>Returns the same result instance.</returns>
        public static IDmsDataModelAccessResult<TDto> Where<TDto>(this IDmsDataModelAccessResult<TDto> result, Expression<Func<TDto, bool>> filterExpression) where TDto : class, IDmsBaseDto
        {
            // The result must implement the internal interface; otherwise the cast yields null and
            // this call throws a NullReferenceException.
            result.AsDmsDataModelAccessResultInternal().AddFilterExpression(filterExpression);
            return result;
        }

        /// <summary>
        /// Casts the specified <see cref="IDmsDataModelAccessResult{TDto}" /> instance to its internal type.
        /// Returns <c>null</c> if no cast is possible.
        /// </summary>
        /// <typeparam name="TDto">The DTO to specify.</typeparam>
        /// <param name="result">The data model access result to cast.</param>
        /// <returns>Returns the casted instance.</returns>
        public static IDmsDataModelAccessResultInternal<TDto> AsDmsDataModelAccessResultInternal<TDto>(this IDmsDataModelAccessResult<TDto> result) where TDto : class, IDmsBaseDto
        {
            // Also yields null when result itself is null.
            return result as IDmsDataModelAccessResultInternal<TDto>;
        }
    }
}
