/*
 * Reads and writes cost centres through a typed data-model accessor. The accessor is looked up
 * from the work item's services on first use and then cached, so construction resolves nothing.
 * The read-all, per-company, missing-GUID and single-record reads each hand a filter to that
 * accessor, and the single-record reads also add a SysIndexState bound below 65000. Reads wrap
 * InvalidOperationException and DmsDataAccessException into DmsBusinessException with one message,
 * while insert and save wrap only DmsDataAccessException and return the object they were given.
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
	[Service(typeof(ICostCentrePersistenceService))]
	public sealed class CostCentrePersistenceService : ICostCentrePersistenceService
    {

        /// <summary>
        /// Work item whose service collection supplies the data access service; it is kept from
        /// construction so the lookup can wait until first use.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Both fields start null and are filled by the properties below on first access, so
        /// members should read them through those properties.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<ICostCentre> _costCentreDataModelAccess;

        public CostCentrePersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());

            }
        }

        /// <summary>
        /// The first access also resolves DataModelAccessService, because the typed accessor is
        /// built from it; later accesses return the cached accessor.
        /// </summary>
        private IDmsDataModelAccess<ICostCentre> CostCentreDataModelAccess
        {
            get
            {
                return _costCentreDataModelAccess ?? (_costCentreDataModelAccess =
                    DataModelAccessService.AsDataModelAccess<ICostCentre>());
            }
        }

        public IEnumerable<ICostCentre> GetCostCentres()
        {
            try
            {
                return CostCentreDataModelAccess.Read();
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading all cost centres.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading all cost centres.", exc);
            }
        }

        /// <summary>
        /// Keeps only cost centres whose Company.Identifier equals the given company's and returns
        /// the ResultSet of that query; no SysIndexState bound is added here, unlike the
        /// single-record reads.
        /// </summary>
        public IEnumerable<ICostCentre> GetCostCentres(ICompany company)
        {
            try
            {
                return CostCentreDataModelAccess.ReadMultiple().Where(costEentre => costEentre.Company.Identifier == company.Identifier).ResultSet;
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading cost centres for the company.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading cost centres for the company.", exc);
            }
        }

        /// <summary>
        /// A cost centre counts as lacking a GUID when its Guid is null or the empty string; a cost
        /// centre of this company with Guid "" is returned, one with any non-empty text is not.
        /// </summary>
        public IEnumerable<ICostCentre> GetCostCentresNonExistentGuids(ICompany company)
        {
            try
            {
                return CostCentreDataModelAccess.Read(c => c.Company.Identifier == company.Identifier && (c.Guid == null || c.Guid == string.Empty));
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading all cost centres whith non existing Guids.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading all cost centres whith non existing Guids.", exc);
            }
        }

        /// <summary>
        /// The caller's filter and the condition SysIndexState &lt; 65000 are both passed to
        /// ReadSingle, so a record at 64999 can be returned but one at 65000 cannot.
        /// </summary>
        public ICostCentre GetCostCentre(System.Linq.Expressions.Expression<Func<ICostCentre, bool>> filterExpression)
        {
            try
            {
                return CostCentreDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading single cost centre.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading single cost centre.", exc);
            }

        }
        public ICostCentre GetCostCentreById(string identifier)
        {
            try
            {
                // Cost centre identifiers are strings, matched by equality under the same
                // SysIndexState bound as the filtered read.
                return CostCentreDataModelAccess.ReadSingle(c => c.Identifier == identifier && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading costCentre by identifier : " + identifier, exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading costCentre by identifier : " + identifier, exc);
            }
        }

        public ICostCentre GetCostCentreByGuid(Guid guid)
        {
            try
            {
                // The stored Guid text is compared with guid.ToString(), the 36-character
                // hyphenated lowercase form, and matched against exactly that text.
                return CostCentreDataModelAccess.ReadSingle(c => c.Guid == guid.ToString() && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading costCentre by guid : " + guid.ToString(), exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading costCentre by guid : " + guid.ToString(), exc);
            }
        }

        /// <summary>
        /// Returns the same instance it received; only DmsDataAccessException is wrapped, so any
        /// other exception reaches the caller as thrown.
        /// </summary>
        public ICostCentre InsertCostCentre(ICostCentre costCentre)
        {
            try
            {
                CostCentreDataModelAccess.Insert(costCentre);
                return costCentre;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while inserting a costCentre.", exc);
            }
        }

        /// <summary>
        /// Like insert, it returns the passed object after Save and wraps only
        /// DmsDataAccessException.
        /// </summary>
        public ICostCentre SaveCostCentre(ICostCentre costCentre)
        {
            try
            {
                CostCentreDataModelAccess.Save(costCentre);
                return costCentre;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while saving a costCentre.", exc);
            }
        }
    }
}
