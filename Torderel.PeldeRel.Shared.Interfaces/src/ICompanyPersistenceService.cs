using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes companies.
    /// </summary>
    public interface ICompanyPersistenceService
    {
        /// <summary>
        /// Gets all companies.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        IEnumerable<ICompany> GetCompanies();

        /// <summary>
        /// Gets companies with no GUID but with necessary properties for GUID storage
        /// </summary>
        IEnumerable<ICompany> GetCompaniesNonExistentGuids();

        /// <summary>
        /// Gets a company by filter.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the company.</param>
        ICompany GetCompany(Expression<Func<ICompany, bool>> filterExpression);

        /// <summary>
        /// Gets a company by Id.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="identifier">The id to filter the company.</param>
        ICompany GetCompanyById(int identifier);

        /// <summary>
        /// Gets a company by GUID.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="guid">The guid to filter the company.</param>
        ICompany GetCompanyByGuid(Guid guid);


        /// <summary>
        /// Saves a company.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="company">The company to save.</param>
        /// <returns>Returns the saved company.</returns>
        ICompany SaveCompany(ICompany company);

        /// <summary>
        /// Inserts a company.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="company">The company to insert.</param>
        /// <returns>Returns the inserted company.</returns>
        ICompany InsertCompany(ICompany company);

        /// <summary>
        /// Updates a company.
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        /// <param name="company">The company to update.</param>
        void UpdateCompany(ICompany company);

        /// <summary>
        /// Fills in the structure branch and cost centre the company (does not fill in employees).
        /// Dependency Injection by instance of type CompanyPersistenceService.
        /// </summary>
        ICompany FillStructures(ICompany company);

        /// <summary>
        /// Fills in the structure branch and cost centre with no GUID but with necessary properties for GUID storage
        /// </summary>
        /// <param name="company">Company for filling in the structure</param>
        ICompany FillStructuresNonExistentGuids(ICompany company);
    }
}
