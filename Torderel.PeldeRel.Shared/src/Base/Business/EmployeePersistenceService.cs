/*
 * Reads single employees and triggers refreshes of redundant employee data for clients. Reads go
 * to an IDmsDataModelAccess<IEmployee>, and refreshes go to an IEmployeeDataConsistencyManager.
 * Both collaborators are taken from the injected WorkItem's services on first use and kept in
 * fields afterwards. Reads rethrow InvalidOperationException and DmsDataAccessException as
 * DmsBusinessException, while refreshes rethrow only DmsDataAccessException.
 */
using System;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.PlugIn;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Service(typeof(IEmployeePersistenceService))]
    public sealed class EmployeePersistenceService : IEmployeePersistenceService
    {
        #region [ fields and properties ]

        private readonly WorkItem _workItem;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IEmployee> _employeeDataModelAccess;
        private IEmployeeDataConsistencyManager _employeeDataConsistencyManager;

        /// <summary>
        /// Unlike the other lookups, Get is called here with true. The result is kept after the
        /// first call.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>(true));
        private IDmsDataModelAccess<IEmployee> EmployeeDataModelAccess => _employeeDataModelAccess ?? (_employeeDataModelAccess = DataModelAccessService.AsDataModelAccess<IEmployee>());
        /// <summary>
        /// Looked up separately from the data-model access, so the refresh methods never cause
        /// DataModelAccessService to be looked up.
        /// </summary>
        private IEmployeeDataConsistencyManager EmployeeDataConsistencyManager => _employeeDataConsistencyManager ?? (_employeeDataConsistencyManager = _workItem.Services.Get<IEmployeeDataConsistencyManager>());

        #endregion

        #region [ ctor ]

        public EmployeePersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region [ public methods ]

        public IEmployee GetEmployee(Expression<Func<IEmployee, bool>> filterExpression)
        {
            try
            {
                // A second predicate requiring SysIndexState below 65000 is passed alongside the
                // caller's filter, so an employee at 65000 or above is not returned.
                return EmployeeDataModelAccess.ReadSingle(filterExpression, e => e.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading single employee.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single employee.", ex);
            }
        }

        public void RefreshRedundantRelationClients()
        {
            try
            {
                // Refreshes the data for all clients in one call. Only DmsDataAccessException is
                // converted here.
                EmployeeDataConsistencyManager.RefreshRedundantRelationClients();
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while refreshing redundant employee data - clients.", ex);
            }
        }

        public void RefreshRedundantRelationClient(IClient client)
        {
            // A null client, or an Identifier that is null, empty or whitespace such as "  ",
            // makes the method return quietly with no refresh and no error.
            if (client is null || string.IsNullOrWhiteSpace(client.Identifier))
            {
                return;
            }

            try
            {
                // The consistency manager receives only the identifier string, never the client
                // object itself.
                EmployeeDataConsistencyManager.RefreshRedundantRelationClient(client.Identifier);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException($"Error while refreshing redundant employee data - clientId: {client.Identifier}", ex);
            }
        }

        #endregion
    }
}
