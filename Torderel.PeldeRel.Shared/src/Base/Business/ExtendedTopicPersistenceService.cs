/*
 * Reads, inserts, updates and saves extended topics through an
 * IDmsDataModelAccess<IExtendedTopic>, which is taken from the injected WorkItem on first use and
 * then kept in a field. The single-record reads only return topics with SysIndexState below 65000,
 * while GetExtendedTopics applies no such bound. Every method rethrows DmsDataAccessException as
 * DmsBusinessException, and the single reads also rethrow InvalidOperationException this way. The
 * insert and save methods return the instance they were given.
 */
using System;
using System.Collections.Generic;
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
    [Service(typeof(IExtendedTopicPersistenceService))]
    public sealed class ExtendedTopicPersistenceService : IExtendedTopicPersistenceService
    {
        #region [ fields and properties ]

        private readonly WorkItem _workItem;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IExtendedTopic> _extendedTopicDataModelAccess;

        /// <summary>
        /// Looked up in the WorkItem's services the first time it is needed and reused afterwards.
        /// Nothing is resolved in the constructor.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
        /// <summary>
        /// Created from DataModelAccessService on first use, so the first public call performs both
        /// lookups.
        /// </summary>
        private IDmsDataModelAccess<IExtendedTopic> ExtendedTopicDataModelAccess => _extendedTopicDataModelAccess ?? (_extendedTopicDataModelAccess = DataModelAccessService.AsDataModelAccess<IExtendedTopic>());

        #endregion

        #region [ ctor ]

        public ExtendedTopicPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region [ public methods ]

        public IEnumerable<IExtendedTopic> GetExtendedTopics()
        {
            try
            { 
                // No SysIndexState predicate is applied here, so this result can include records
                // that the single reads would skip.
                return ExtendedTopicDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all extendedtopics.", ex);
            }
        }

        public IExtendedTopic GetExtendedTopic(Expression<Func<IExtendedTopic, bool>> filterExpression)
        {
            try
            {
                // The caller's filter and the SysIndexState bound are passed to ReadSingle as two
                // separate predicates.
                return ExtendedTopicDataModelAccess.ReadSingle(filterExpression, u => u.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading a single extendedtopic.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading a single extendedtopic.", ex);
            }
        }

        public IExtendedTopic GetExtendedTopicByName(string name)
        {
            // Only null is rejected, and the check runs before the try, so its exception is not
            // wrapped. An empty name is still searched for.
            Guard.ArgumentNotNull(name, "name");

            try
            {
                // Here the name match and the SysIndexState bound form one predicate, whereas
                // GetExtendedTopic passes the bound separately. For example, the name "X" matches
                // a topic named "X" only while that topic's SysIndexState is below 65000.
                return ExtendedTopicDataModelAccess.ReadSingle(c => c.Name == name && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading extendedTopic by name.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading extendedTopic by name.", ex);
            }
        }

        public IExtendedTopic InsertExtendedTopic(IExtendedTopic extendedTopic)
        {
            try
            {
                ExtendedTopicDataModelAccess.Insert(extendedTopic);
                // The caller gets back the same object it passed in, not a separate copy.
                return extendedTopic;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while inserting a extendedTopic.", ex);
            }
        }

        public void UpdateExtendedTopic(IExtendedTopic extendedTopic)
        {
            try
            {
                // Nothing is returned. Failures other than DmsDataAccessException pass to the
                // caller unwrapped.
                ExtendedTopicDataModelAccess.Update(extendedTopic);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while updating a extendedTopic.", ex);
            }
        }

        public IExtendedTopic SaveExtendedTopic(IExtendedTopic extendedTopic)
        {
            try
            {
                // Save is a separate data-access call from Insert and Update. After it completes,
                // the given instance is returned.
                ExtendedTopicDataModelAccess.Save(extendedTopic);
                return extendedTopic;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while saving a extendedTopic.", ex);
            }
        }

        #endregion
    }
}
