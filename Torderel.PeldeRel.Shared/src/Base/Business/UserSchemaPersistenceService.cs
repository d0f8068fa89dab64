/*
 * Reads single user schema records for other services through the typed data model access,
 * resolved lazily from the work item. Every read adds the condition SysIndexState < 65000 to the
 * caller's filter. Read failures, including InvalidOperationException, are rethrown as
 * DmsBusinessException.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Linq.Expressions;
using Torderel.Framework;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Torderel.Framework.PlugInModel.Service(typeof(IUserSchemaPersistenceService))]
    public sealed class UserSchemaPersistenceService : IUserSchemaPersistenceService
    {
        private readonly WorkItem _workItem;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IUserSchema> _userSchemaDataModelAccess;

        public UserSchemaPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Looked up from the work item on first read and cached; a null result causes another
        /// lookup on the next read.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return _dataModelAccessService
                       ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
            }
        }

        private IDmsDataModelAccess<IUserSchema> UserSchemaDataModelAccess
        {
            get
            {
                return _userSchemaDataModelAccess
                       ?? (_userSchemaDataModelAccess = DataModelAccessService.AsDataModelAccess<IUserSchema>());
            }
        }

        /// <summary>
        /// The filter is passed to ReadSingle alongside the fixed condition SysIndexState &lt;
        /// 65000. Both exception types are wrapped with the same message and the original kept as
        /// inner exception.
        /// </summary>
        public IUserSchema GetUser(Expression<Func<IUserSchema, bool>> filterExpression)
        {
            try
            {
                return UserSchemaDataModelAccess.ReadSingle(
                    filterExpression,
                    u => u.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading single user.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading single user.", e);
            }
        }
    }
}
