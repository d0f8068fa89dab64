using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes clients.
    /// </summary>
    public interface IClientPersistenceService
    {
        /// <summary>
        /// Gets all clients.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        IEnumerable<IClient> GetClients();

        /// <summary>
        /// Gets a client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        /// <param name="guid">The specific Guid of the client.</param>
        IClient GetClientByGuid(Guid guid);

        /// <summary>
        /// Gets a client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        /// <param name="id">The id of the client.</param>
        IClient GetClientById(string id);

        /// <summary>
        /// Gets a standard client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        IClient GetAdvocateDefault();

        /// <summary>
        /// Inserts a client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        /// <param name="client">The client to insert.</param>
        IClient InsertClient(IClient client);

        /// <summary>
        /// Updates a client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        /// <param name="client">The client to update.</param>
        void UpdateClient(IClient client);

        /// <summary>
        /// Saves a client.
        /// Dependency injection by instance of type ClientPersistenceService.
        /// </summary>
        /// <param name="client">The client to save.</param>
        IClient SaveClient(IClient client);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to Client.
        /// </summary>
        /// <param name="company">The needed Company.</param>
        void RefreshRedundantRelationCompanyAndStructures(ICompany company);

        /// <summary>
        /// Takes over the redundant relation to CompanyStructure from Company data to all Clients.
        /// </summary>
        void RefreshRedundantRelationCompaniesAndStructures();

        /// <summary>
        /// Gets all Clients for insert or update Guid.
        /// </summary>
        IEnumerable<IClient> GetClientsForGuidIdAssignment();

        /// <summary>
        /// Takes an Xml string with the new Guid,Id pair and writes these data into the Client-Table 
        /// </summary>
        /// <param name="xml">The xml string with Guid and Id.</param>
        void UpdateAllClientGuids(string xml, string sysModifyUserName);

        /// <summary>
        /// Takes an IEnumerable of new Guid,Id pairs and writes these data into the Client-Table 
        /// </summary>
        /// <param name="enumerable">The IEnumerable with Guid and Id.</param>
        void UpdateAllClientGuids(IEnumerable<IGuidIdMapping> enumerable, string sysModifyUserName);

        /// <summary>
        /// Takes an Xml string and writes the Clientdata into the Client-Table 
        /// </summary>
        /// <param name="xml">The xml string with Clientdata.</param>
        void SaveClients(string xml, string sysModifyUserName);
    }
}
