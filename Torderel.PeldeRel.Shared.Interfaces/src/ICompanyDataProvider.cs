using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the company data provider.
    /// </summary>
    public interface ICompanyDataProvider
    {
        /// <summary>
        /// Gets all companies and structures.
        /// Dependency injection is done by CompanyDataProvider and concrete database access by type CompanyDataAccessService.
        /// </summary>
        IEnumerable<ICompany> GetAllCompaniesAndStructures();

        /// <summary>
        /// Gets a company with its structures by two internal identifiers: guid and company.
        /// Dependency injection is done by CompanyDataProvider and concrete database access by type CompanyDataAccessService.
        /// </summary>
        /// <param name="guid">The GUID of the company to get.</param>
        /// <param name="columnsFilter">An enumeration to specify which optional columns from the TC043 table are needed.</param>
        ICompany GetCompanyAndStructuresByGuid(Guid guid, TransferCompanyStructureColumns columnsFilter);

        /// <summary>
        /// Gets a company with its structures by two internal identifiers: guid and company.
        /// Dependency injection is done by CompanyDataProvider and concrete database access by type CompanyDataAccessService.
        /// </summary>
        /// <param name="number">The kzFirm of the company to get.</param>
        /// <param name="columnsFilter">An enumeration to specify which optional columns from the TC043 table are needed.</param>
        ICompany GetCompanyAndStructuresByNumber(string number, TransferCompanyStructureColumns columnsFilter);
    }
}
