/*
 * Wraps a lazily created data access object for ICaseFileReference and exposes read, insert,
 * update and save operations on it. Each public method makes one call to that object. It rethrows
 * DmsDataAccessException, and in the read methods also InvalidOperationException, as
 * DmsBusinessException with a fixed message; other exceptions pass through unchanged. The
 * single-record lookups add the condition SysIndexState below 65000, so a record at 65000 or above
 * is never returned by them. The read of all records adds no such condition.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [Service(typeof(ICaseFileReferencePersistenceService))]
    public sealed class CaseFileReferencePersistenceService : ICaseFileReferencePersistenceService
    {
        /// <summary>
        /// Container whose services supply the data access service; it is kept so that the lookup
        /// can wait until the first database call.
        /// </summary>
        private readonly WorkItem _workItem;

        public CaseFileReferencePersistenceService([ServiceDependency] WorkItem workItem) => _workItem = workItem;

        private IDmsDataModelAccessService? _dataModelAccessService;
        /// <summary>
        /// Resolved on first access rather than in the constructor, then cached in the field above
        /// for later calls.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService =>
            _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>()!);

        private IDmsDataModelAccess<ICaseFileReference>? _CaseFileReferenceDataModelAccess;
        /// <summary>
        /// Typed accessor obtained from the shared data access service on first use and reused by
        /// every operation in this class.
        /// </summary>
        private IDmsDataModelAccess<ICaseFileReference> CaseFileReferenceDataModelAccess =>
            _CaseFileReferenceDataModelAccess ?? (_CaseFileReferenceDataModelAccess = DataModelAccessService.AsDataModelAccess<ICaseFileReference>(null)!);

        public IEnumerable<ICaseFileReference> GetCaseFileReferences()
        {
            try
            {
                // No SysIndexState condition is passed here, unlike the lookups below, so the
                // result is whatever the accessor's read with a null argument returns.
                return CaseFileReferenceDataModelAccess.Read(null);
            }
            catch (InvalidOperationException ex)
            {
                throw new DmsBusinessException("Error while reading all CaseFileReferences.", ex);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading all CaseFileReferences.", ex);
            }
        }

        public ICaseFileReference? GetCaseFileReference(System.Linq.Expressions.Expression<Func<ICaseFileReference, bool>> filterExpression)
        {
            try
            {
                // The caller's filter and a second predicate requiring SysIndexState below 65000
                // are both handed to ReadSingle, so a caller's filter cannot bring back records at
                // 65000 or above.
                return CaseFileReferenceDataModelAccess.ReadSingle(
                    filterExpression,
                    cfr => cfr.SysIndexState < 65000
                );
            }
            catch (InvalidOperationException ex)
            {
                throw new DmsBusinessException("Error while reading single case file reference.", ex);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading single case file reference.", ex);
            }

        }

        public ICaseFileReference? GetCaseFileReferenceByNumber(string number)
        {
            // A null number is rejected by the guard before any query expression is built or any
            // data access happens.
            Guard.ArgumentNotNull(number, nameof(number));
            try
            {
                // Example: number "A-1" matches a record with Number "A-1" and SysIndexState 100,
                // but not one with Number "A-1" and SysIndexState 65000.
                return CaseFileReferenceDataModelAccess.ReadSingle(c => c.Number == number && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException ex)
            {
                throw new DmsBusinessException("Error while reading caseFileReference by number.", ex);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading caseFileReference by number.", ex);
            }
        }

        public ICaseFileReference? GetCaseFileReferenceByNumberReference(string numberReference)
        {
            // Same guard-then-query pattern as the lookup by number, applied to NumberReference.
            Guard.ArgumentNotNull(numberReference, nameof(numberReference));
            try
            {
                return CaseFileReferenceDataModelAccess.ReadSingle(q => q.NumberReference == numberReference && q.SysIndexState < 65000);
            }
            catch (InvalidOperationException ex)
            {
                throw new DmsBusinessException("Error while reading caseFileReference by numberReference.", ex);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while reading caseFileReference by numberReference.", ex);
            }
        }

        public ICaseFileReference InsertCaseFileReference(ICaseFileReference caseFileReference)
        {
            try
            {
                // The same instance passed in is returned, so any values the accessor writes onto
                // it during Insert are visible to the caller.
                CaseFileReferenceDataModelAccess.Insert(caseFileReference);
                return caseFileReference;
            }
            catch (DmsDataAccessException ex)
            {
                // In the write methods only DmsDataAccessException is wrapped; an
                // InvalidOperationException or any other exception reaches the caller unchanged.
                throw new DmsBusinessException("Error while inserting a caseFileReference.", ex);
            }
        }

        public void UpdateCaseFileReference(ICaseFileReference caseFileReference)
        {
            try
            {
                CaseFileReferenceDataModelAccess.Update(caseFileReference);
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while updating a CaseFileReference.", ex);
            }
        }

        public ICaseFileReference SaveCaseFileReference(ICaseFileReference caseFileReference)
        {
            try
            {
                // Save goes to the accessor as it is, so the accessor decides how the record is
                // written; the argument itself is returned.
                CaseFileReferenceDataModelAccess.Save(caseFileReference);
                return caseFileReference;
            }
            catch (DmsDataAccessException ex)
            {
                throw new DmsBusinessException("Error while saving a CaseFileReference.", ex);
            }
        }
    }
}
