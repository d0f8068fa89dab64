using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;


namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes cost centre.
    /// </summary>
    public interface ICostCentrePersistenceService
    {
        /// <summary>
        /// Gets all cost centres.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        IEnumerable<ICostCentre> GetCostCentres();

        /// <summary>
        /// Gets cost centres subordinated to given company.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="company">Relevant company.</param>
        IEnumerable<ICostCentre> GetCostCentres(ICompany company);

        /// <summary>
        /// Gets a cost centre by filter.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the cost centre.</param>
        ICostCentre GetCostCentre(Expression<Func<ICostCentre, bool>> filterExpression);

        /// <summary>
        /// Gets a cost centre by Id.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="identifier">The id to filter the cost centre.</param>
        ICostCentre GetCostCentreById(string identifier);

        /// <summary>
        /// Gets a cost centre by GUID.
        /// Dependency injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="guid">The guid to filter the cost centre.</param>
        ICostCentre GetCostCentreByGuid(Guid guid);

        /// <summary>
        /// Inserts a cost centre.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="costCentre">The cost centre to insert.</param>
        /// <returns>Returns the inserted cost centre.</returns>
        ICostCentre InsertCostCentre(ICostCentre costCentre);

        /// <summary>
        /// Saves a cost centre.
        /// Dependency Injection by instance of type CostCentrePersistenceService.
        /// </summary>
        /// <param name="costCentre">The cost centre to save.</param>
        /// <returns>Returns the saved cost centre.</returns>
        ICostCentre SaveCostCentre(ICostCentre costCentre);

        /// <summary>
        /// Gets cost centres with no GUID but with necessary properties for GUID storage
        /// </summary>
        IEnumerable<ICostCentre> GetCostCentresNonExistentGuids(ICompany company);
    }
}
