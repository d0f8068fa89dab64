/*
 * Reads and writes companies and fills a company with its branches, subject groups and cost
 * centres by calling three other persistence services. Those services and the data access service
 * are all taken from the work item with Get(true) on first use and cached in fields.
 * FillStructures and FillStructuresNonExistentGuids overwrite the company's three collections in
 * place and return the same object: the first loads the full per-company lists, the second only
 * the entries whose Guid is null or empty. Single-record reads add a SysIndexState bound below
 * 65000, and data errors become DmsBusinessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PlugInModel;

namespace Torderel.PeldeRel.Shared.Base.Business
{
	/// <summary>
	/// Provides methods to read from and write to the persistent data store.
	/// </summary>
	[Service(typeof(ICompanyPersistenceService))]
	public sealed class CompanyPersistenceService : ICompanyPersistenceService
    {
        /// <summary>
        /// The only injected dependency; every service this class uses is looked up from its
        /// Services collection.
        /// </summary>
        private readonly WorkItem _workItem;

        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<ICompany> _companyDataModelAccess;

        /// <summary>
        /// Sibling persistence services, each null until its property first resolves it, so
        /// constructing this class never touches them.
        /// </summary>
        private IBranchPersistenceService _branchPersistenceService;
		private ISubjectGroupPersistenceService _subjectGroupPersistenceService;
        private ICostCentrePersistenceService _costCentrePersistenceService;

        public CompanyPersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                // Unlike the cost centre and subject group services, every lookup in this class
                // passes true to Get.
                return _dataModelAccessService ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>(true));

            }
        }

        private IDmsDataModelAccess<ICompany> CompanyDataModelAccess
        {
            get
            {
                return _companyDataModelAccess ?? (_companyDataModelAccess =
                    DataModelAccessService.AsDataModelAccess<ICompany>());
            }
        }

        private IBranchPersistenceService BranchPersistenceService
        {
            get
            {
                return _branchPersistenceService ?? (_branchPersistenceService = _workItem.Services.Get<IBranchPersistenceService>(true));
            }
        }

		private ISubjectGroupPersistenceService SubjectGroupPersistenceService
		{
			get
			{
				return _subjectGroupPersistenceService ?? (_subjectGroupPersistenceService = _workItem.Services.Get<ISubjectGroupPersistenceService>(true));
			}
		}

        private ICostCentrePersistenceService CostCentrePersistenceService
		{
			get
			{
                return _costCentrePersistenceService ?? (_costCentrePersistenceService = _workItem.Services.Get<ICostCentrePersistenceService>(true));
			}
		}

        /// <summary>
        /// Both read-all methods wrap only DmsDataAccessException, so an InvalidOperationException
        /// passes through unchanged here, unlike in the single-record reads below.
        /// </summary>
        public IEnumerable<ICompany> GetCompanies()
        {
            try
            {
                return CompanyDataModelAccess.Read();
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading all companies.", exc);
            }
        }

        public IEnumerable<ICompany> GetCompaniesNonExistentGuids()
        {
            try
            {
                // Selects every company whose Guid is null or empty, with no company argument and
                // no SysIndexState bound.
                return CompanyDataModelAccess.Read(c => c.Guid == null || c.Guid == string.Empty);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading companies whith non existing Guids.", exc);
            }
        }

        public ICompany GetCompany(System.Linq.Expressions.Expression<Func<ICompany, bool>> filterExpression)
        {
            try
            {
                // The caller's filter and SysIndexState < 65000 both go to ReadSingle, so a
                // company at 64999 can match and one at 65000 cannot.
                return CompanyDataModelAccess.ReadSingle(filterExpression, cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading single company.", exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading single company.", exc);
            }

        }

        public ICompany GetCompanyById(int identifier)
        {
            try
            {
                // Company identifiers are ints, unlike the string identifiers of cost centres and
                // subject groups; identifier.ToString() is used only in the error message.
                return CompanyDataModelAccess.ReadSingle(c => c.Identifier == identifier && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading company by identifier : " + identifier.ToString(), exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading company by identifier : " + identifier.ToString(), exc);
            }
        }

        public ICompany GetCompanyByGuid(Guid guid)
        {
            try
            {
                // Matches the stored Guid text against guid.ToString(), the 36-character
                // hyphenated lowercase form.
                return CompanyDataModelAccess.ReadSingle(c => c.Guid == guid.ToString() && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException exc)
            {
                throw new DmsBusinessException("Error while reading company by guid : " + guid.ToString(), exc);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while reading company by guid : " + guid.ToString(), exc);
            }

        }

        public ICompany FillStructures(ICompany company)
        {
			// The argument is checked before any sub-service is resolved or any company property
			// is assigned.
			Guard.ArgumentNotNull(company, "company");

            // The assignments run in this order, and an exception from a later one leaves the
            // earlier collections already replaced: if the subject group read throws, Branches
            // holds the new list while CostCentres keeps its previous value.
            company.Branches = BranchPersistenceService.GetBranches(company);
			company.SubjectGroups = SubjectGroupPersistenceService.GetSubjectGroups(company);
            company.CostCentres = CostCentrePersistenceService.GetCostCentres(company);

			return company;
        }

		public ICompany FillStructuresNonExistentGuids(ICompany company)
		{
			Guard.ArgumentNotNull(company, "company");

            // Replaces the collections with only the entries that lack a GUID, so afterwards the
            // company no longer holds its full lists until FillStructures is called again.
            company.Branches = BranchPersistenceService.GetBranchesNonExistentGuids(company);
            company.SubjectGroups = SubjectGroupPersistenceService.GetSubjectGroupsNonExistentGuids(company);
            company.CostCentres = CostCentrePersistenceService.GetCostCentresNonExistentGuids(company);

			return company;
		}

        /// <summary>
        /// This method saves a company
        /// </summary>
        /// <param name="company"> The Company to be saved</param>
        public ICompany SaveCompany(ICompany company)
        {
            try
            {
                CompanyDataModelAccess.Save(company);
                return company;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while saving a company.", exc);
            }
        }

        /// <summary>
        /// This method inserts a company
        /// </summary>
        /// <param name="company"> The Company to be inserted</param>
        public ICompany InsertCompany(ICompany company)
        {
            try
            {
                // Returns the instance that was passed in; any exception other than
                // DmsDataAccessException reaches the caller unwrapped.
                CompanyDataModelAccess.Insert(company);
                return company;
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while inserting a company.", exc);
            }
        }

        /// <summary>
        /// This method updates a company
        /// </summary>
        /// <param name="company"> The Company to be updated</param>
        public void UpdateCompany(ICompany company)
        {
            try
            {
                // Unlike save and insert, this returns nothing, so the caller keeps working with
                // its own instance.
                CompanyDataModelAccess.Update(company);
            }
            catch (DmsDataAccessException exc)
            {
                throw new DmsBusinessException("Error while updating company.", exc);
            }
        }
	}
}
