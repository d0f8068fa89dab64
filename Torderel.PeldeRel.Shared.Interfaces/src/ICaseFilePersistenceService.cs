using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes case files.
    /// </summary>
    public interface ICaseFilePersistenceService
    {
        /// <summary>
        /// Gets a case file by filter.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="filterExpression">The expression to filter the case file.</param>
        ICaseFile GetCaseFile(Expression<Func<ICaseFile, bool>> filterExpression);

        /// <summary>
        /// Gets all case files.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        IEnumerable<ICaseFile> GetCaseFilees();

        /// <summary>
        /// Gets a case file by guid.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="guid">The guid to filter the CaseFile.</param>
        ICaseFile GetCaseFileByGuid(Guid guid);

        /// <summary>
        /// Gets a case file by number.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="number">The number to filter the case file.</param>
        ICaseFile GetCaseFileByNumber(string number);

        /// <summary>
        /// Inserts a case file.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="caseFile">The case file to insert.</param>
        /// <returns>Returns the inserted case file.</returns>
        ICaseFile InsertCaseFile(ICaseFile caseFile);

        /// <summary>
        /// Updates a case file.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="caseFile">The case file to update.</param>
        void UpdateCaseFile(ICaseFile caseFile);

        /// <summary>
        /// Saves a case file.
        /// Dependency Injection by instance of type CaseFilePersistenceService.
        /// </summary>
        /// <param name="caseFile">The case file to save.</param>
        /// <returns>Returns the saved case file.</returns>
        ICaseFile SaveCaseFile(ICaseFile caseFile);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to CaseFile.
        /// </summary>
        /// <param name="company">The needed Company.</param>
        void RefreshRedundantRelationCompanyAndStructures(ICompany company);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to all CaseFiles.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Takes over the redundant relation to Client from masterdata Client to CaseFile.
        /// </summary>
        /// <param name="client">The needed client.</param>
        void RefreshRedundantRelationClient(IClient client);
        
        /// <summary>
        /// Takes over the redundant relation to Client from masterdata Client.
        /// </summary>
        void RefreshRedundantRelationClients();

        /// <summary>
        /// Sets Null to the redundant relation to Order on CaseFile.
        /// </summary>
        /// <param name="order">The needed order.</param>
        void RefreshRedundantRelationOrderForOder(IOrder order);

        /// <summary>
        /// Takes over the redundant relation to Order on CaseFile.
        /// </summary>
        /// <param name="caseFile">The needed CaseFile.</param>
        void RefreshRedundantRelationOrderForCaseFile(ICaseFile caseFile);

        /// <summary>
        /// Takes over the redundant relation to Order from masterdata order to CaseFile.
        /// </summary>
        void RefreshRedundantRelationOrders();
        /// <summary>
        /// Takes an Xml string with the new Guid,Id pair and writes these data into the CaseFile-Table 
        /// </summary>
        /// <param name="xml">The xml string with Guid and Id.</param>
        void SaveCaseFiles(string xml, string sysModifyUserName);
    }
}
