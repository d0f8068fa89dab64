using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes branches.
    /// </summary>
    public interface IBranchPersistenceService
    {
        /// <summary>
        /// Gets all branches.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        IEnumerable<IBranch> GetBranches();

        /// <summary>
        /// Gets branches subordinated to given company.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="company">Relevant company.</param>
        IEnumerable<IBranch> GetBranches(ICompany company);

        /// <summary>
        /// Gets branches with no guidBranch, but with properties for creating guid
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="company">Relevant company.</param>
        IEnumerable<IBranch> GetBranchesNonExistentGuids(ICompany company);

        /// <summary>
        /// Gets a branch by filter.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the branch.</param>
        IBranch GetBranch(Expression<Func<IBranch, bool>> filterExpression);

        /// <summary>
        /// Gets a branch by Id.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="identifier">The id to filter the branch.</param>
        IBranch GetBranchById(string identifier);

        /// <summary>
        /// Gets a branch by GUID.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="guid">The guid to filter the branch.</param>
        IBranch GetBranchByGuid(Guid guid);

        /// <summary>
        /// Inserts a branch.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="branch">The branch to insert.</param>
        /// <returns>Returns the inserted branch.</returns>
        IBranch InsertBranch(IBranch branch);

        /// <summary>
        /// Saves a branch.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        /// <param name="branch">The branch to save.</param>
        /// <returns>Returns the saved branch.</returns>
        IBranch SaveBranch(IBranch branch);


        /// <summary>
        /// Delete Guid in branches where the company does not exist.
        /// Dependency Injection by instance of type BranchPersistenceService.
        /// </summary>
        void DeleteGuidForBranchMissingCompany();
    }
}
