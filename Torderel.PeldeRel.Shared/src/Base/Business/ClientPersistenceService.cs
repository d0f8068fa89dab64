/*
 * Wraps client reads and writes for the business layer. A DmsDataAccessException, and for
 * single-row reads also an InvalidOperationException, becomes a DmsBusinessException with the
 * cause kept inside. Single-row reads and writes go through a typed client data model access
 * object. Bulk work is forwarded to a client data consistency manager: XML saves, guid remapping,
 * and refreshing redundant company data on clients. The configuration service supplies the
 * advocate default client, which both GetAdvocateDefault and the guid assignment query depend on.
 * All three collaborators are fetched lazily from the work item and cached in fields.
 */
namespace Torderel.PeldeRel.Shared.Base.Business
{
    using System;
    using System.Collections.Generic;
    using Torderel.PeldeRel.Shared.Base.Business.OpCodes;
    using Torderel.PeldeRel.Shared.Base.Data.PlugIn;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Handles persistence for client.
    /// </summary>
    [Service(typeof(IClientPersistenceService))]
    public sealed class ClientPersistenceService : IClientPersistenceService
    {
        #region private fields --------------------------------------------------
        /// <summary>
        /// Service container given by the framework. The private properties at the end of the class
        /// fill the cached fields below from it on first use.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Each of these fields stays null until its matching property is first read. After that it
        /// holds the same instance for the life of this service.
        /// </summary>
        private IConfigurationService _configurationService;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IClient> _clientDataModelAccess;
        private IClientDataConsistencyManager _clientDataConsistencyManager;
        #endregion

        #region construction and destruction ------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPersistenceService"/> class.
        /// </summary>
        /// <param name="workItem">The workitem.</param>
        public ClientPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }
        #endregion

        #region public methods --------------------------------------------------
        #region IClientPersistenceService

        #region GetClients
        /// <summary>
        /// Gets all clients.
        /// </summary>
        /// <returns>
        /// Returns all clients.
        /// </returns>
        public IEnumerable<IClient> GetClients()
        {
            // No filter is passed here. Unlike the by-id and by-guid lookups, no SysIndexState
            // condition is applied.
            try
            {
                return this.ClientDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading all clients.", e); 
            }
        }
        #endregion

        #region GetClientsForGuidIdAssignment
        /// <summary>
        /// Gets all clients which where not migrated from an old version.
        /// </summary>
        /// <returns>
        /// Returns all clients except the configured advocate default client.
        /// </returns>
        public IEnumerable<IClient> GetClientsForGuidIdAssignment()
        {
            try
            {
                // The configured default client decides the filter: when it has an Identifier,
                // that client is left out of the result.
                var advocateDefaultClient = this.ConfigurationService.GetAdvocateDefaultClient();

                // Example: with an Identifier of "42", every client whose Identifier differs from
                // "42" is read. With a null or empty Identifier, the parameterless Read is used
                // and nothing is excluded.
                return string.IsNullOrEmpty(advocateDefaultClient.Identifier)
                           ? this.ClientDataModelAccess.Read()
                           : this.ClientDataModelAccess.Read(client => client.Identifier != advocateDefaultClient.Identifier);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading clients for guid-id-assignment.", e);
            }
        }
        #endregion

        #region UpdateAllClientGuids
        /// <summary>
        /// Updates all client <see cref="IClient.Guid" /> based on its <see cref="IClient.Identifier" />.
        /// </summary>
        /// <param name="xml">The old and new guid.</param>
        /// <param name="sysModifyUserName">The sys modify user name.</param>
        public void UpdateAllClientGuids(string xml, string sysModifyUserName)
        {
            try
            {
                // The xml is handed unchanged to the consistency manager, which decides how the
                // mapping is read and applied.
                this.ClientDataConsistencyManager.UpdateAllClientGuids(xml, sysModifyUserName);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating all client-guids with xml.", e);
            }
        }

        /// <summary>
        /// Same operation as the xml overload, but it takes mapping objects instead of xml. Only
        /// the message of the wrapping exception differs.
        /// </summary>
        public void UpdateAllClientGuids(IEnumerable<IGuidIdMapping> enumerable, string sysModifyUserName)
        {
            try
            {
                this.ClientDataConsistencyManager.UpdateAllClientGuids(enumerable, sysModifyUserName);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating all client-guids.", e);
            }
        }
        #endregion

        #region GetClientByGuid
        /// <summary>
        /// Gets the client by guid.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns>
        /// Returns the client with asked guid.
        /// If no client found returns null.
        /// </returns>
        public IClient GetClientByGuid(Guid guid)
        {
            try
            {
                // The Guid is compared as text in the default hyphenated form that Guid.ToString()
                // gives. Rows whose SysIndexState is Deleted or any later enum value are excluded,
                // which relies on Deleted being ordered after the live states.
                IClient clientByGuid = this.ClientDataModelAccess.ReadSingle(client => client.Guid == guid.ToString() && client.SysIndexState < IndexState.Deleted);

                return clientByGuid;
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException($"Error while reading client by guid : {guid.ToString()}", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException($"Error while reading client by : {guid.ToString()}", e);
            }
        }
        #endregion

        #region GetClientById
        /// <summary>
        /// Gets the client by id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        /// Returns the client with asked id.
        /// </returns>
        public IClient GetClientById(string id)
        {
            // A null id is rejected before the try block, so that failure is not rewrapped as a
            // DmsBusinessException.
            Guard.ArgumentNotNull(id, nameof(id));

            try
            {
                // Same index-state filter as GetClientByGuid: a client marked Deleted, or any
                // later state, is not found by its Identifier.
                return this.ClientDataModelAccess.ReadSingle(c => c.Identifier == id && c.SysIndexState < IndexState.Deleted);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading client by id.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading client by id.", e);
            } 
        }
        #endregion

        #region GetAdvocateDefault
        /// <summary>
        /// Gets the advocate default.
        /// </summary>
        /// <returns>
        /// Returns the client for advocate default or null if not configured or found.
        /// </returns>
        public IClient GetAdvocateDefault()
        {
            try
            {
                // Only the configured default's Identifier is used. The client itself is then read
                // again from the database through GetClientById.
                var advocateDefaultClient = this.ConfigurationService.GetAdvocateDefaultClient();
                if (advocateDefaultClient.Identifier == null)
                {
                    return null;
                }

                // GetClientById already wraps its own read failures. A DmsDataAccessException
                // reaching the catch below therefore comes from getting the configured default,
                // not from the client read.
                return this.GetClientById(advocateDefaultClient.Identifier);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading the client for advocate default.", e);
            } 
        }
        #endregion

        #region InsertClient
        /// <summary>
        /// Inserts the client.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <returns>
        /// Returns the inserted client or null.
        /// </returns>
        public IClient InsertClient(IClient client)
        {
            try
            {
                // The same object that was passed in is returned after Insert. No fresh copy is
                // read back.
                this.ClientDataModelAccess.Insert(client);
                return client;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while inserting a client.", e); 
            }
        }
        #endregion

        #region UpdateClient
        /// <summary>
        /// Updates the client.
        /// </summary>
        /// <param name="client">The client.</param>
        public void UpdateClient(IClient client)
        {
            try
            {
                this.ClientDataModelAccess.Update(client);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating a client.", e); 
            }
        }
        #endregion

        #region SaveClient
        /// <summary>
        /// Saves the client. If it aleredy exists it will be updated othewise a new client will be created.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <returns>
        /// Returns null if it failes otherwise returns the saved client.
        /// </returns>
        public IClient SaveClient(IClient client)
        {
            try
            {
                // Save is given the whole client. Whether it inserts or updates is decided inside
                // the data access layer, not here.
                this.ClientDataModelAccess.Save(client);
                // As with InsertClient, the argument instance itself is returned, not a row read
                // again.
                return client;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving a client.", e); 
            }
        }
        #endregion

        #region RefreshRedundantRelationCompanyAndStructures
        /// <summary>
        /// Refreshes the <see cref="IClient.CompanyIds" /> and <see cref="IClient.CompanyStructureItemIds" /> and
        /// <see cref="IClient.CompanyStructureItemNames" />.
        /// </summary>
        /// <param name="company">The company.</param>
        public void RefreshRedundantRelationCompanyAndStructures(ICompany company)
        {
            // The recorder scope wraps the whole method. The using block closes it on every exit,
            // including the early return and thrown exceptions.
            using (DmsRecorder.RecordScope(Reasons.Workflow, ClientPersistenceServiceModule.RefreshRedundantRelationCompanyAndStructures))
            {
                try
                {
                    // A missing company, or an Identifier of 0 or below, is skipped silently:
                    // nothing is refreshed and no error is raised.
                    if (company == null || company.Identifier <= 0)
                    {
                        return;
                    }

                    // Only the company's Identifier is passed on. The consistency manager does the
                    // refresh of the redundant client columns.
                    this.ClientDataConsistencyManager.RefreshRedundantRelationCompanyAndStructures(company.Identifier);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing redundant company data.", e); 
                }
            }
        }

        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            // Covers all companies at once and is recorded with its own op code. There is no
            // argument to check, so the manager is always called.
            using (DmsRecorder.RecordScope(Reasons.Workflow, ClientPersistenceServiceModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    this.ClientDataConsistencyManager.RefreshRedundantRelationCompaniesAndStructures();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing redundant company data.", e);
                }
            }
        }
        #endregion

        #region SaveClients
        /// <summary>
        /// Saves clients as xml.
        /// </summary>
        /// <param name="xml">The clients.</param>
        /// <param name="sysModifyUserName">The sys modify user name.</param>
        public void SaveClients(string xml, string sysModifyUserName)
        {
            try
            {
                // The xml and the user name are passed through unchanged. Parsing and writing
                // happen in the consistency manager.
                this.ClientDataConsistencyManager.SaveClients(xml, sysModifyUserName);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving clients as xml.", e); 
            }
        }
        #endregion

        #endregion

        #endregion

        #region private fixup and initialization properties ----------------------

        /// <summary>
        /// Gets the configuration service.
        /// </summary>
        /// <value>
        /// The configuration service.
        /// </value>
        private IConfigurationService ConfigurationService
        {
            // Looked up from the work item on first access and cached, so later calls reuse the
            // same instance.
            get { return this._configurationService ?? (this._configurationService = this._workItem.Services.Get<IConfigurationService>()); }
        }

        /// <summary>
        /// Gets the data model access service.
        /// </summary>
        /// <value>
        /// The data model access service.
        /// </value>
        private IDmsDataModelAccessService DataModelAccessService
        {
            get { return this._dataModelAccessService ?? (this._dataModelAccessService = this._workItem.Services.Get<IDmsDataModelAccessService>()); }
        }

        /// <summary>
        /// Gets the client data consistency manager.
        /// </summary>
        /// <value>
        /// The client data consistency manager.
        /// </value>
        private IClientDataConsistencyManager ClientDataConsistencyManager
        {
            // Resolved the same lazy way. Every bulk operation above goes through this one cached
            // manager.
            get { return this._clientDataConsistencyManager ?? (this._clientDataConsistencyManager = this._workItem.Services.Get<IClientDataConsistencyManager>()); }
        }

        /// <summary>
        /// Gets the data model access for client.
        /// </summary>
        /// <value>
        /// The data model access for client.
        /// </value>
        private IDmsDataModelAccess<IClient> ClientDataModelAccess
        {
            // Built from DataModelAccessService on first use, which also resolves that service if
            // it has not been read yet.
            get { return this._clientDataModelAccess ?? (this._clientDataModelAccess = this.DataModelAccessService.AsDataModelAccess<IClient>()); }
        }
        #endregion
    }
}
