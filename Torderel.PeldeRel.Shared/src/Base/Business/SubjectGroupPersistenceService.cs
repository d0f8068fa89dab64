/*
 * Reads and writes subject groups through a typed data-model accessor that is built on first use
 * from the work item's data access service and then reused. The read-all, per-company and
 * missing-GUID reads return collections, and the single-record reads by filter, identifier or Guid
 * also require SysIndexState below 65000. Each read turns InvalidOperationException and
 * DmsDataAccessException into DmsBusinessException. Insert and save convert only
 * DmsDataAccessException and return the object they were passed. The company service calls the
 * per-company and missing-GUID reads to fill a company's subject groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PlugInModel;

namespace Torderel.PeldeRel.Shared.Base.Business
{
	/// <summary>
	/// Provides methods to read from and write to the persistent data store.
	/// </summary>
	[Service(typeof(ISubjectGroupPersistenceService))]
	public sealed class SubjectGroupPersistenceService : ISubjectGroupPersistenceService
    {

        /// <summary>
        /// Holds the work item from the constructor; its Services collection is the only source of
        /// the data access service.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Cache fields that stay null until the matching property below is first read; there is no
        /// other initialisation.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<ISubjectGroup> _subjectGroupDataModelAccess;

        public SubjectGroupPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                // On first call this looks the service up and stores it, and every later call
                // reuses the stored instance.
                return _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

            }
        }

        private IDmsDataModelAccess<ISubjectGroup> SubjectGroupDataModelAccess
        {
            get
            {
                // Building the typed accessor needs DataModelAccessService, so the first access
                // here resolves both in turn.
                return _subjectGroupDataModelAccess ?? (_subjectGroupDataModelAccess =
                    DataModelAccessService.AsDataModelAccess<ISubjectGroup>());
            }
        }

        public IEnumerable<ISubjectGroup> GetSubjectGroups()
        {
            try
            {
                return SubjectGroupDataModelAccess.Read();
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading all subjectgroups.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading all subjectgroups.", exc);
            }
        }

        public IEnumerable<ISubjectGroup> GetSubjectGroups(ICompany company)
        {
            try
            {
                // Filters on Company.Identifier equal to the given company's and returns the
                // ResultSet; SysIndexState is not restricted, so this can return rows that the
                // single-record reads would skip.
                return SubjectGroupDataModelAccess.ReadMultiple().Where(subjectGroup => subjectGroup.Company.Identifier == company.Identifier).ResultSet;
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading subjectgroups for the company.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading subjectgroups for the company.", exc);
            }
        }

        public IEnumerable<ISubjectGroup> GetSubjectGroupsNonExistentGuids(ICompany company)
        {
            try
            {
                // Returns only this company's subject groups whose Guid is null or the empty
                // string; a group whose Guid is any non-empty text is left out.
                return SubjectGroupDataModelAccess.Read(c => c.Company.Identifier == company.Identifier && (c.Guid == null || c.Guid == string.Empty));
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading all subjectgroups whith non existing Guids.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading all subjectgroups whith non existing Guids.", exc);
            }
        }

        public ISubjectGroup GetSubjectGroup(System.Linq.Expressions.Expression<Func<ISubjectGroup, bool>> filterExpression)
        {
            try
            {
                // ReadSingle receives both the caller's filter and SysIndexState < 65000; a
                // subject group at 65000 or above is never a candidate, while 64999 still is.
                return SubjectGroupDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading single subject group.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading single subject group.", exc);
            }

        }
        public ISubjectGroup GetSubjectGroupById(string identifier)
        {
            try
            {
                // Subject group identifiers are strings, matched by equality with the same
                // SysIndexState bound.
                return SubjectGroupDataModelAccess.ReadSingle(c => c.Identifier == identifier && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading subjectGroup by identifier : " + identifier, exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading subjectGroup by identifier : " + identifier, exc);
            }
        }

        public ISubjectGroup GetSubjectGroupByGuid(Guid guid)
        {
            try
            {
                // guid.ToString() yields the 36-character hyphenated lowercase text, and the
                // stored Guid string is compared with exactly that value.
                return SubjectGroupDataModelAccess.ReadSingle(c => c.Guid == guid.ToString() && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading subjectGroup by guid : " + guid.ToString(), exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading subjectGroup by guid : " + guid.ToString(), exc);
            }
        }

        /// <summary>
        /// Only DmsDataAccessException is converted; the method returns the caller's own instance,
        /// not a re-read copy.
        /// </summary>
        public ISubjectGroup InsertSubjectGroup(ISubjectGroup subjectGroup)
        {
            try
            {
                SubjectGroupDataModelAccess.Insert(subjectGroup);
                return subjectGroup;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while inserting a subjectGroup.", exc);
            }
        }

        /// <summary>
        /// Mirrors InsertSubjectGroup: it calls Save, returns the same object and wraps only
        /// DmsDataAccessException.
        /// </summary>
        public ISubjectGroup SaveSubjectGroup(ISubjectGroup subjectGroup)
        {
            try
            {
                SubjectGroupDataModelAccess.Save(subjectGroup);
                return subjectGroup;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while saving a subjectGroup.", exc);
            }
        }
    }
}
