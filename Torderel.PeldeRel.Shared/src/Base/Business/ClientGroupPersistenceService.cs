/*
 * Reads and inserts client groups for callers of IClientGroupPersistenceService by sending every
 * storage call to an IDmsDataModelAccess<IClientGroup> obtained from the injected WorkItem. The
 * data-access objects are looked up lazily, on the first call that needs them, and then kept in
 * fields for the life of the instance. Each public method rethrows DmsDataAccessException as
 * DmsBusinessException, and the reads do the same for InvalidOperationException, so callers handle
 * one exception type. Only GetClientGroup limits its result to records with SysIndexState below
 * 65000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Business
{    
    [Service(typeof(IClientGroupPersistenceService))]
    public sealed class ClientGroupPersistenceService : IClientGroupPersistenceService
    {
        #region [ fields and properties ]

        private readonly WorkItem _workItem;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IClientGroup> _clientGroupDataModelAccess;

        /// <summary>
        /// Looked up in the WorkItem's service collection the first time it is read, then reused.
        /// The constructor only stores the WorkItem, so no lookup happens until a public method
        /// runs.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
        /// <summary>
        /// Built from DataModelAccessService on first use, so the first public call triggers both
        /// lookups, in that order.
        /// </summary>
        private IDmsDataModelAccess<IClientGroup> ClientGroupDataModelAccess => _clientGroupDataModelAccess ?? (_clientGroupDataModelAccess = DataModelAccessService.AsDataModelAccess<IClientGroup>());

        #endregion

        #region [ ctor ]

        public ClientGroupPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region [ public methods ]

        public IEnumerable<IClientGroup> GetClientGroups()
        {
            try
            {
                // Unlike GetClientGroup, this read applies no SysIndexState condition.
                return ClientGroupDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all clientgroups.", ex);
            }
        }

        public IClientGroup GetClientGroup(Expression<Func<IClientGroup, bool>> filterExpression)
        {
            try
            {
                // The caller's filter is passed together with a second predicate that requires
                // SysIndexState below 65000, so a group at 65000 or above is not returned even
                // when it matches the caller's filter.
                return ClientGroupDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                // InvalidOperationException from ReadSingle is wrapped the same way as data-access
                // errors, so callers only ever see DmsBusinessException.
                throw new DmsBusinessException("Error while reading single client group.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single client group.", ex);
            }
        }

        public bool ExistsClientGroupByName(string groupName)
        {
            // The guard runs before the try block, so a null or empty name fails with the guard's
            // own exception, not with DmsBusinessException.
            Guard.ArgumentNotNullOrEmptyString(groupName, "groupName");

            try
            {
                IEnumerable<IClientGroup> clientGroupList = ClientGroupDataModelAccess.Read(c => c.Name == groupName);
                // A null result counts the same as an empty one. For example, Read returning null
                // or no items gives false, and one or more groups with that name give true,
                // whatever their SysIndexState.
                if (clientGroupList != null && clientGroupList.Any())
                {
                    return true;
                }

                return false;
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading single client group with name: " + groupName, ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single client groupwith name: " + groupName, ex);
            }
        }
        public IClientGroup GetClientGroupByName(string groupName)
        {
            // As in ExistsClientGroupByName, the guard sits outside the try and no SysIndexState
            // condition is added, so any group with this exact name can be returned.
            Guard.ArgumentNotNullOrEmptyString(groupName, "groupName");
            try
            {
                return ClientGroupDataModelAccess.ReadSingle(c => c.Name == groupName);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading single client group with name: " + groupName, ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single client groupwith name: " + groupName, ex);
            }
        }

        public IClientGroup InsertClientGroup(IClientGroup clientGroupt)
        {
            try
            {
                ClientGroupDataModelAccess.Insert(clientGroupt);
                // Returns the same instance it was given, not a fresh copy read back from storage.
                // Only DmsDataAccessException is wrapped; any other exception from Insert reaches
                // the caller unchanged.
                return clientGroupt;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while inserting a clientGroupt.", ex);
            }
        }


        #endregion
    }
}
