namespace Torderel.PeldeRel.Shared.Interfaces.Services.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Represents a set of elements allowing deferred result expansion.
    /// </summary>
    /// <typeparam name="TDto">Type of the expected elements</typeparam>
    public interface IDmsDataModelAccessResultInternal<TDto> where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Adds a new filter expression to the set of expressions executed on fulfillment of this result.
        /// </summary>
        /// <param name="expression">New filter expression</param>
        void AddFilterExpression(Expression<Func<TDto, bool>> expression);
    }

    /// <summary>
    /// Represents a set of elements allowing deferred result expansion.
    /// </summary>
    /// <typeparam name="TDto">Type of the expected elements</typeparam>
    public interface IDmsDataModelAccessResult<out TDto> where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Gets the desired result set (lazily).
        /// </summary>
        /// <value>All method-specified object from the source matching the all chained filter expressions.</value>
        IEnumerable<TDto> ResultSet { get; }
    }

    /// <summary>
    /// Entry interface for creating abstracted data operation interfaces.
    /// </summary>
    public interface IDmsDataModelAccessService
    {
        /// <summary>
        /// Wraps an implementation of <seealso cref="IDmsDataModelAccess{TDTO}"/> around the current data provider
        /// implementation.
        /// </summary>
        /// <param name="contextInfos">An optional dictionary of strings. Context infos are stored together with the updates one might commit
        /// inside the given object and context.</param>
        /// <typeparam name="TDto">The desired data object class handled by the access interface.</typeparam>
        /// <returns>An implementation of <seealso cref="IDmsDataModelAccess{TDTO}"/>.</returns>
        IDmsDataModelAccess<TDto> AsDataModelAccess<TDto>(IDictionary<string, string> contextInfos = null) where TDto : class, IDmsBaseDto;
    }

    /// <summary>
    /// Represents basic access operations on a specific data model.
    /// </summary>
    /// <typeparam name="TDto">Data object class handled by the operation interface.</typeparam>
    public interface IDmsDataModelAccess<TDto> where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Returns a data model access result expansion element providing all elements from the data source matching all method-specified
        /// filter expressions.
        /// </summary>
        /// <remarks>
        /// This method performs no data action. The relevant data is queried on accessing the
        /// <seealso cref="IDmsDataModelAccessResult{TDTO}.ResultSet"/> property.
        /// </remarks>
        /// <returns></returns>
        IDmsDataModelAccessResult<TDto> ReadMultiple();

        /// <summary>
        /// Gets an enumeration containing all elements of the data source complying to all filter expressions.
        /// </summary>
        /// <remarks>
        /// This method opens an eager data connection and reads all matching data from the data source including all dependencies.
        /// </remarks>
        /// <param name="filterExpressions">Filter expressions indicating conditions the requested elements must match.</param>
        /// <returns>An enumeration containing all requested elements</returns>
        IEnumerable<TDto> Read(params Expression<Func<TDto, bool>>[] filterExpressions);

        /// <summary>
        /// Returns a singe element complying to all filter expressions or null if no such element is existing.
        /// </summary>
        /// <param name="filterExpressions">Filter expressions indicating conditions the requested elements must match.</param>
        /// <returns>The singe element complying to the given filter expressions or null.</returns>
        /// <remarks>NOTE: Even if multiple elements from the data source match this filter expressions, only the beginning single
        /// element will be returned.</remarks>
        TDto ReadSingle(params Expression<Func<TDto, bool>>[] filterExpressions);

        /// <summary>
        /// Updates the provided object in the data source.
        /// 
        /// NOTE: This object is dependencies are NOT updated.
        /// </summary>
        /// <param name="dto">The element to update.</param>
        void Update(TDto dto);

        /// <summary>
        /// Inserts the provided object to the data source.
        /// 
        /// NOTE: This object is dependencies are NOT inserted.
        /// </summary>
        /// <param name="dto">The element to insert.</param>
        void Insert(TDto dto);

        /// <summary>
        /// Inserts or updates the provided element to the data source.
        /// 
        /// NOTE: This object is dependencies are NOT inserted/updated.
        /// </summary>
        /// <param name="dto">The element to insert.</param>
        void Save(TDto dto);

        /// <summary>
        /// Deletes all matching elements of this type.
        /// </summary>
        /// <param name="filterExpression">Filter expression indicating conditions the deleted have to match.</param>
        /// <returns>
        /// Number of elements affected by this delete operation.
        /// Be aware that this count may differ from the count derived from an prior <see cref="Read(System.Linq.Expressions.Expression{System.Func{TDto,bool}}[])"/>-Call.
        /// </returns>
        int Delete(Expression<Func<TDto, bool>> filterExpression = null);
    }

    /// <summary>
    /// Manager access providing connections for handling operations on the provided data soruce.
    /// 
    /// Each data access manager expects operation connections provided using this interface.
    /// </summary>
    public interface IDmsDataModelConnectionManager
    {
        /// <summary>
        /// Gets the actually used connection handler.
        /// </summary>
        /// <returns>The actually used connection handler instance.</returns>
        IConnectionHandler GetConnectionHandler();
    }

    /// <summary>
    /// Represents extended data operations on a data model.
    /// </summary>
    /// <typeparam name="TDto">Type of the accessed elements</typeparam>
    public interface IDmsDataModelExtendedAccess<TDto> : IDmsDataModelAccess<TDto> where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Returns a step in a chain of extended query operator methods.
        /// </summary>
        /// <param name="filterExpressions"></param>
        /// <returns></returns>
        IDmsDataModelOperations<TDto> QueryOperator(params Expression<Func<TDto, bool>>[] filterExpressions);
    }

    /// <summary>
    /// Represents extended query operations on a data model.
    /// </summary>
    /// <typeparam name="TDto">Type of the accessed elements</typeparam>
    public interface IDmsDataModelOperations<TDto> where TDto : class, IDmsBaseDto
    {
        /// <summary>
        /// Counts the accessed elements in the source which match all defined filter expressions.
        /// </summary>
        /// <returns>Number of elements matching the filter expressions</returns>
        int Count();
    }

    /// <summary>
    /// Represents extended data operations on a data model for documents used for mail processing.
    /// NOTE: Special case, the watermark delete operation description
    /// </summary>
    /// <typeparam name="TDto">Type of the accessed elements</typeparam>
    public interface IDmsMailDataModelExtendedAccess<TDto> : IDmsDataModelAccess<TDto> where TDto : class, IDmsDocument
    {
        /// <summary>
        /// Returns a step in a chain of extended query operator methods.
        /// </summary>
        /// <param name="filterExpressions">filter list on the results</param>
        /// <returns>extended results</returns>
        IDmsMailDataModelExtensions<TDto> ReadMailDependencies(params Expression<Func<TDto, bool>>[] filterExpressions);
    }

    /// <summary>
    /// Represents extended data operations on a data model for documents used for mail processing.
    /// NOTE: Special case, the watermark delete operation description
    /// </summary>
    /// <typeparam name="TDto">Type of the accessed elements</typeparam>
    public interface IDmsMailDataModelExtensions<TDto> where TDto : class, IDmsDocument
    {
        /// <summary>
        /// Executes the extended statement to get all corresponding documents to a particular mail id
        /// </summary>
        /// <param name="mailId">
        /// document id of the mail
        /// </param>
        /// <returns>
        /// list of corresponding documents
        /// </returns>
        IEnumerable<IDmsDocument> ByMailId(string mailId);
    }
}
