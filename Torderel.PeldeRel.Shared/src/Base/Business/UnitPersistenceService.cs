/*
 * Reads, writes and deletes units through an IDmsDataModelAccess<IUnit>. It removes duplicate
 * units by number through an ICaseFileDataConsistencyManager. Both are taken lazily from the
 * injected WorkItem and then kept in fields. The single-unit reads only match units with
 * SysIndexState below 65000, while GetUnits adds no such bound. Deletion by number and name only
 * targets units whose Guid is null or empty, and every data-access failure is rethrown as
 * DmsBusinessException.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Base.Data.PlugIn;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Base.Business
{    
    /// <summary>
    /// Service for unit persistence.
    /// </summary>
    [Service(typeof (IUnitPersistenceService))]
    public sealed class UnitPersistenceService : IUnitPersistenceService
    {
        #region [ fields and properties ]

        private readonly WorkItem _workItem;
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<IUnit> _unitDataModelAccess;
        private ICaseFileDataConsistencyManager _caseFileDataConsistencyManager;

        /// <summary>
        /// Looked up in the WorkItem's services on first access and kept, so the constructor does
        /// no lookups.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService => _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
        private IDmsDataModelAccess<IUnit> UnitDataModelAccess => _unitDataModelAccess ?? (_unitDataModelAccess = DataModelAccessService.AsDataModelAccess<IUnit>());
        /// <summary>
        /// Only DeleteDuplicateUnitsByNumber uses this manager, so it is never looked up unless
        /// that method is called.
        /// </summary>
        private ICaseFileDataConsistencyManager CaseFileDataConsistencyManager => _caseFileDataConsistencyManager ?? (_caseFileDataConsistencyManager = _workItem.Services.Get<ICaseFileDataConsistencyManager>());

        #endregion

        #region [ ctor ]

        public UnitPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region [ public methods ]

        public IEnumerable<IUnit> GetUnits()
        {
            try
            {
                // Unlike the single-unit reads, this one adds no SysIndexState bound.
                return UnitDataModelAccess.Read(null);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all units.", ex);
            }
        }

        public IUnit GetUnit(Expression<Func<IUnit, bool>> filterExpression)
        {
            try
            {
                // The caller's filter is passed with a separate predicate requiring SysIndexState
                // below 65000, so units at 65000 or above are not returned.
                return UnitDataModelAccess.ReadSingle(filterExpression, u => u.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading single unit.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single unit.", ex);
            }
        }

        public IUnit GetUnitByGuid(Guid guid)
        {
            try
            {
                // The Guid is compared as text. guid.ToString() gives the 36-character lowercase
                // hyphenated form, for example 0f8fad5b-d9cb-469f-a165-70867728950e, and each
                // unit's stored Guid string is compared with it.
                return UnitDataModelAccess.ReadSingle(c => c.Guid == guid.ToString() && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading unit by guid : " + guid, ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading unit by : " + guid, ex);
            }
        }

        public IUnit GetUnitByNumber(int number)
        {
            Guard.ArgumentNotNull(number, "number");

            try
            {
                // The number match and the SysIndexState bound form one predicate, so a unit
                // numbered 12 with SysIndexState 65000 is not matched by number 12.
                return UnitDataModelAccess.ReadSingle(c => c.Number == number && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException ioEx)
            {
                throw new DmsBusinessException("Error while reading unit by number.", ioEx);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading unit by number.", ex);
            }
        }

        public IUnit InsertUnit(IUnit unit)
        {
            try
            {
                UnitDataModelAccess.Insert(unit);
                // Returns the same instance that was passed in. Only DmsDataAccessException is
                // wrapped.
                return unit;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while inserting a unit.", ex);
            }
        }

        public void UpdateUnit(IUnit unit)
        {
            try
            {
                UnitDataModelAccess.Update(unit);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while updating a unit.", ex);
            }
        }

        public IUnit SaveUnit(IUnit unit)
        {
            try
            {
                // Save is its own data-access call, separate from Insert and Update. The given
                // unit is returned afterwards.
                UnitDataModelAccess.Save(unit);
                return unit;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while saving a unit.", ex);
            }
        }

        public int DeleteUnitByNumberAndNameHavingNoGuid(int number, string name)
        {
            try
            {
                // A null or empty name takes this branch, which accepts a Name that is either null
                // or empty. In plain C# equality, comparing with one of these forms does not match
                // the other. For example, number 7 with name "" deletes units numbered 7 that have
                // no name and no Guid, and keeps a unit numbered 7 named "A".
                if (string.IsNullOrEmpty(name))
                {
                    return UnitDataModelAccess.Delete(c => c.Number == number && (c.Name == null || c.Name == string.Empty) && (c.Guid == null || c.Guid == string.Empty));
                }

                // A unit with any non-empty Guid is never deleted here, whatever its number and
                // name. Delete's integer result is returned unchanged.
                return UnitDataModelAccess.Delete(c => c.Number == number && c.Name == name && (c.Guid == null || c.Guid == string.Empty));
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while deleting units by number and name.", ex);
            }
        }

        public void DeleteDuplicateUnitsByNumber()
        {
            try
            {
                // Duplicate removal is left entirely to the case-file consistency manager. This
                // method only converts DmsDataAccessException into DmsBusinessException.
                CaseFileDataConsistencyManager.DeleteDuplicateUnitsByNumber();
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while deleting duplicate units by number.", ex);
            }
        }

        #endregion       
    }
}
