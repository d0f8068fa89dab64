/*
 * Holds filter expressions for a data model type and fetches matching records from the owning
 * BaseDataModelManager each time ResultSet is read. Adding a filter runs no query, and every
 * ResultSet access runs a new read. That read is given the first filter added, or null when none
 * was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Represents the results queried by a <see cref="DmsDataModelOperationsBase{TResult}"/> implementation.
    /// </summary>
    /// <typeparam name="TDto">The type of the result model</typeparam>
    /// <seealso cref="IDmsDataModelAccessResult{TDto}" />
    /// <seealso cref="IDmsDataModelAccessResultInternal{TDto}" />
    /// <seealso cref="IDmsDataModelAccessResult{TDto}" />
    /// <seealso cref="IDmsDataModelAccessResultInternal{TDto}" />
    /// <seealso cref="IDmsDataModelAccessResult{TDto}" />
    /// <seealso cref="IDmsDataModelAccessResultInternal{TDto}" />
    internal class DmsDataModelAccessResult<TDto> : IDmsDataModelAccessResult<TDto>, IDmsDataModelAccessResultInternal<TDto>
        where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Created only on first access through FilterExpressions.
        /// </summary>
        private ICollection<Expression<Func<TDto, bool>>> _filterExpressions;
        private readonly BaseDataModelManager<TDto> _baseDataModelManager;

        public DmsDataModelAccessResult(BaseDataModelManager<TDto> baseDataModelManager)
        {
            _baseDataModelManager = baseDataModelManager;
        }

        /// <summary>
        /// Gets the result set.
        /// </summary>
        /// <value>
        /// The result set.
        /// </value>
        /// <seealso cref="IDmsDataModelAccessResultInternal{TDto}.ResultSet" />
        public IEnumerable<TDto> ResultSet => _baseDataModelManager.Read(FilterExpressions.FirstOrDefault());

        /// <summary>
        /// Adds the filter expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <seealso cref="IDmsDataModelAccessResultInternal{TDto}.AddFilterExpression(Expression{Func{TDto, bool}})" />
        public void AddFilterExpression(Expression<Func<TDto, bool>> expression)
        {
            // Null expressions are dropped, so the list never holds null entries.
            if (expression != null)
            {
                FilterExpressions.Add(expression);
            }
        }

        private ICollection<Expression<Func<TDto, bool>>> FilterExpressions
        {
            get
            {
                // EnsureInitialized creates the list on first use and stores it in the field by
                // reference; the assignment around the call stores the same instance again.
                return _filterExpressions = LazyInitializer.EnsureInitialized(
                    ref _filterExpressions,
                    () => new List<Expression<Func<TDto, bool>>>());
            }
        }
    }
}
