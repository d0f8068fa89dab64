using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes CaseFileReferences.
    /// </summary>
    public interface ICaseFileReferencePersistenceService
    {
        /// <summary>
        /// Gets all CaseFileReferences.
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        IEnumerable<ICaseFileReference> GetCaseFileReferences();

        /// <summary>
        /// Gets a CaseFileReference by filter
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the CaseFileReference.</param>
        /// <returns>Returns the needed CaseFileReference.</returns>
        ICaseFileReference GetCaseFileReference(Expression<Func<ICaseFileReference, bool>> filterExpression);

        /// <summary>
        /// Gets a CaseFileReference by Number.
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        /// <param name="number">The number to filter.</param>
        /// <returns>Returns the needed CaseFileReference.</returns>
        ICaseFileReference GetCaseFileReferenceByNumber(string number);

        /// <summary>
        /// Gets a CaseFileReference by NumberReference.
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        /// <param name="numberReference">The numberReference to filter.</param>
        /// <returns>Returns the needed CaseFileReference.</returns>
        ICaseFileReference GetCaseFileReferenceByNumberReference(string numberReference);

        /// <summary>
        /// Inserts a CaseFileReference.
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        /// <param name="caseFileReference">The CaseFileReference to insert.</param>
        /// <returns>Returns the inserted CaseFileReference.</returns>
        ICaseFileReference InsertCaseFileReference(ICaseFileReference caseFileReference);

        /// <summary>
        /// Updates a CaseFileReference.
        /// Dependency Injection by instance of type CaseFileReferencePersistenceService.
        /// </summary>
        /// <param name="caseFileReference">The CaseFileReference to update.</param>
        void UpdateCaseFileReference(ICaseFileReference caseFileReference);
    }
}
