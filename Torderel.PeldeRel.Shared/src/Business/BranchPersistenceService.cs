/*
 * Gives business-level read, insert and save access to branch records and hands the
 * missing-company cleanup to a separate manager. Every operation goes through services resolved
 * lazily from the work item. The data model access service yields a branch-typed accessor that
 * does all reads and writes, and a consistency manager does the cleanup. Each call wraps
 * DmsDataAccessException, and for most reads also InvalidOperationException, in a
 * DmsBusinessException that keeps the original as inner exception; other exceptions pass through
 * unchanged. No call order is required, because the first use of each property resolves and caches
 * its service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Base.Business;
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

namespace Torderel.PeldeRel.Shared.Business
{
	/// <summary>
	/// Service per Plugin Model provides
	/// the PlugIn for handling persistence actions for branches.
	/// </summary>
	[Service(typeof(IBranchPersistenceService))]
	public sealed class BranchPersistenceService : IBranchPersistenceService
	{
		#region Fields

		/// <summary>
		/// Source of all services. The three fields below start null and are filled by the
		/// properties on first use, so each service is looked up once per instance. Because ??=
		/// assigns only on null, a lookup that returns null is tried again on the next access.
		/// </summary>
		private readonly WorkItem _workItem;
		private IDmsDataModelAccessService _dataModelAccessService;
		private IDmsDataModelAccess<IBranch> _branchDataModelAccess;
		private IBranchDataConsistencyManager _branchDataConsistencyManager;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="BranchPersistenceService"/>.
		/// </summary>
		/// <param name="workItem">WorkItem for service access</param>
		public BranchPersistenceService([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the <see cref="IBranchDataConsistencyManager"/> instance by <see cref="_workItem" />
		/// if the current instance is <c>null</c>.
		/// </summary>
		/// <value>A <see cref="IBranchDataConsistencyManager"/> instance (never <c>null</c>).</value>
		private IBranchDataConsistencyManager BranchDataConsistencyManager =>
			_branchDataConsistencyManager ??=
				_workItem.Services.Get<IBranchDataConsistencyManager>();

		/// <summary>
		/// Gets the <see cref="IDmsDataModelAccessService"/> instance by <see cref="_workItem" />
		/// if the current instance is <c>null</c>.
		/// </summary>
		/// <value>A <see cref="IDmsDataModelAccessService"/> instance (never <c>null</c>).</value>
		private IDmsDataModelAccessService DataModelAccessService =>
			_dataModelAccessService ??=
				_workItem.Services.Get<IDmsDataModelAccessService>();

		/// <summary>
		/// Gets the <see cref="IDmsDataModelAccess{TDataContract}"/> instance 
		/// for branch by <see cref="DataModelAccessService" />
		/// if the current instance is <c>null</c>.
		/// </summary>
		/// <value>A <see cref="IDmsDataModelAccess{TDataContract}"/> instance for branch (never <c>null</c>).</value>
		private IDmsDataModelAccess<IBranch> BranchDataModelAccess =>
			_branchDataModelAccess ??=
				DataModelAccessService
					.AsDataModelAccess<IBranch>(null);

		#endregion Properties

		#region Implementation of IBranchPersistenceService

		/// <summary>
		/// Gets all branches.
		/// </summary>
		/// <returns>res of branches</returns>
		public IEnumerable<IBranch> GetBranches()
		{
			try
			{
				// Returns every branch the accessor reads, with no state filter. The single-branch
				// lookups below, by contrast, exclude rows whose SysIndexState is 65000 or more.
				return BranchDataModelAccess.Read();
			}
			catch (InvalidOperationException exception)
			{
				throw new DmsBusinessException("Error while reading all branches.",
					exception);
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while reading all branches.",
					exception);
			}
		}

	    /// <summary>
	    /// Gets all branches for specific company.
	    /// </summary>
	    /// <param name="company">The company.</param>
	    /// <returns>res of branches</returns>
		public IEnumerable<IBranch> GetBranches(ICompany company)
		{
			try
			{
				// Matching is by company identifier only, so two company objects with the same
				// Identifier select the same branches. The filtered query's ResultSet is what the
				// caller receives.
				return BranchDataModelAccess.ReadMultiple().Where(branch =>
					branch.Company.Identifier == company.Identifier).ResultSet;
			}
			catch (InvalidOperationException exception)
			{
				throw new DmsBusinessException("Error while reading branches for the company.",
					exception);
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while reading branches for the company.",
					exception);
			}
        }

        /// <summary>
        /// Gets all branches, belonging to certain company and where all <see cref="IBranch.Guid" /> properties are <c>null</c> or empty.
        /// </summary>
        /// <param name="company">The company assigned to the branches to get.</param>
        /// <returns>Branches without a GUID.</returns>
        public IEnumerable<IBranch> GetBranchesNonExistentGuids(ICompany company)
        {
            // Rejects a null company before any data access starts.
            Guard.ArgumentNotNull(company, nameof(company));

            try
            {
                // Both null and empty count as a missing Guid. For example, a branch of this
                // company with an empty Guid is returned, while one with any non-empty Guid is
                // left out.
                return BranchDataModelAccess.Read(
                        c => c.Company.Identifier == company.Identifier
                        && (c.Guid == null || c.Guid == string.Empty));
            }
            catch (DmsDataAccessException exception)
            {
                throw new DmsBusinessException("Error while reading branches whith non existing Guids ", exception);
            }
        }

        /// <summary>
        /// Get a single branch by a filter over its data contract.
        /// </summary>
        /// <param name="filterExpression">The filter expression.</param>
        /// <returns>The asked branch</returns>
		public IBranch GetBranch(System.Linq.Expressions.Expression<Func<IBranch, bool>> filterExpression)
		{
			try
			{
				// The caller's filter is passed together with a second condition that keeps only
				// rows with SysIndexState below 65000. A row matching the filter but with a state
				// of 65000 or above is therefore not returned.
				return BranchDataModelAccess.ReadSingle(
					filterExpression,
					cf => cf.SysIndexState < 65000);
			}
			catch (InvalidOperationException exception)
			{
				throw new DmsBusinessException("Error while reading single branch.",
					exception);
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while reading single branch.",
					exception);
			}
		}

		/// <summary>
		/// Get a branch by its identifier.
		/// </summary>
		/// <param name="identifier">Unique identifier of branch.</param>
		/// <returns>The branch by its unique identifier.</returns>
		public IBranch GetBranchById(String identifier)
		{
			{
				try
				{
					// Applies the same SysIndexState limit as GetBranch, here combined into one
					// expression with the identifier match.
					return BranchDataModelAccess.ReadSingle(
					c => c.Identifier == identifier
						 && c.SysIndexState < 65000);
				}
				catch (InvalidOperationException exception)
				{
					throw new DmsBusinessException("Error while reading branch by identifier : " + identifier,
						exception);
				}
				catch (DmsDataAccessException exception)
				{
					throw new DmsBusinessException("Error while reading branch by identifier : " + identifier,
						exception);
				}
			}
		}

		/// <summary>
		/// Get a branch by its guid.
		/// </summary>
		/// <param name="guid">Unique guid of branch.</param>
		/// <returns>The branch by its unique guid</returns>
		public IBranch GetBranchByGuid(System.Guid guid)
		{
			{
				IBranch branch;
				try
				{
					// Compares against guid.ToString(), which yields the lowercase,
					// hyphen-separated 32-digit form. A stored value matches only if it is in
					// exactly that text form.
					branch = BranchDataModelAccess.ReadSingle(
					c => c.Guid == guid.ToString()
						 && c.SysIndexState < 65000);
				}
				catch (InvalidOperationException exception)
				{
					throw new DmsBusinessException(
						"Error while reading branch by guid : " + guid,
						exception);
				}
				catch (DmsDataAccessException exception)
				{
					throw new DmsBusinessException(
						"Error while reading branch by guid : " + guid,
						exception);
				}
				return branch;
			}
		}

		/// <summary>
		/// Insert a branch in the database.
		/// </summary>
		/// <param name="branch">The branch</param>
		/// <returns>The inserted branch</returns>
		public IBranch InsertBranch(IBranch branch)
		{
			try
			{
				// Returns the same instance that was passed in, after the accessor has inserted
				// it, rather than a freshly read copy.
				BranchDataModelAccess.Insert(branch);
				return branch;
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while inserting a branch.",
					exception);
			}
		}

		/// <summary>
		/// Save the changes of a branch to the database.
		/// </summary>
		/// <param name="branch">The branch</param>
        /// <returns>The saved branch</returns>
		public IBranch SaveBranch(IBranch branch)
		{
			try
			{
				// As with InsertBranch, the caller gets back the instance it passed in.
				BranchDataModelAccess.Save(branch);
                return branch;
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while saving a branch.",
					exception);
			}
		}

		/// <summary>
		/// Deletes the guid for branch missing company.
		/// </summary>
		public void DeleteGuidForBranchMissingCompany()
		{
			try
			{
				// The consistency manager does the actual cleanup; this method only maps its
				// DmsDataAccessException to a DmsBusinessException.
				BranchDataConsistencyManager.DeleteGuidForBranchMissingCompany();
			}
			catch (DmsDataAccessException exception)
			{
				throw new DmsBusinessException("Error while deleting the guids for branches with missing company.", exception);
			}
		}

		#endregion Implementation of IBranchPersistenceService
	}
}
