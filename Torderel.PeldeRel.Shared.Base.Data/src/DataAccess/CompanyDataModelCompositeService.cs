/*
 * Persists companies together with their cost centres, branches and subject groups. Insert, Update
 * and Save each open a connection handler and begin a transaction. Each writes the company through
 * the base composite, saves every child through that child's own lazily created accessor, and
 * commits last. The company is written before its children, and each child gets its Company
 * back-reference set just before it is saved. The three accessors are private fields filled on
 * first use and reused for the life of the service.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
    using Torderel.PeldeRel.Shared.Interfaces;
    using OpCodes = global::Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    /// <summary>
    /// Definition of manager-composite for accessing company object.
    /// </summary>
    [DmsService(typeof(ICompany), Argument = "ICompany_CompositeService")]
    public sealed class CompanyDataModelCompositeService : DmsDataModelCompositeService<ICompany>
    {
        #region Private Members

        /// <summary>
        /// Accessor for branch data.
        /// </summary>
        private IDmsDataModelAccess<IBranch> _branchDataModelAccess;

        /// <summary>
        /// Accessor for subject group data.
        /// </summary>
        private IDmsDataModelAccess<ISubjectGroup> _subjectGroupDataModelAccess;

        /// <summary>
        /// Accessor for cost centre data.
        /// </summary>
        private IDmsDataModelAccess<ICostCentre> _costCentreDataModelAccess;

        /// <summary>
        /// Gets the branch DTO data model manager.
        /// </summary>
        /// <returns>
        /// The data model manager.
        /// </returns>
        private IDmsDataModelAccess<IBranch> BranchDataModelAccess
        {
            // The null-coalescing assignment caches the accessor on the first read, and later
            // reads reuse it.
            get { return this._branchDataModelAccess ?? (this._branchDataModelAccess = DataModelAccessService.AsDataModelAccess<IBranch>()); }
        }

        /// <summary>
        /// Gets the subject group DTO data model manager.
        /// </summary>
        /// <returns>
        /// The data model manager.
        /// </returns>
        private IDmsDataModelAccess<ISubjectGroup> SubjectGroupDataModelAccess
        {
            get
            {
                // Same caching as the branch accessor: created on first use, then reused.
                return this._subjectGroupDataModelAccess ??
                       (this._subjectGroupDataModelAccess = DataModelAccessService.AsDataModelAccess<ISubjectGroup>());
            }
        }

        /// <summary>
        /// Gets the cost centre DTO data model manager.
        /// </summary>
        /// <returns>
        /// The data model manager.
        /// </returns>
        private IDmsDataModelAccess<ICostCentre> CostCentreDataModelAccess
        {
            get
            {
                // Same caching as the branch accessor: created on first use, then reused.
                return this._costCentreDataModelAccess ??
                       (this._costCentreDataModelAccess = DataModelAccessService.AsDataModelAccess<ICostCentre>());
            }
        }

        #endregion Private Members

        /// <summary>
        /// Inserts company in data model.
        /// </summary>
        /// <param name="company">
        /// The company to insert.
        /// </param>
        public override void Insert(ICompany company)
        {
            // The recorder scope wraps the whole transaction, so the company write, the child
            // saves and the commit all fall inside it.
            using (DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, OpCodes.CompanyDataModelCompositeServiceModule.Insert))
            {
                using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                {
                    connectionHandler.BeginTransaction();
                    // The company is inserted first, so it exists when its children are saved with
                    // a reference to it.
                    base.Insert(company);
                    // Commit is reached only if the base insert and every child save return; an
                    // exception skips it and leaves the using blocks without a commit.
                    this.SaveChildDtos(company);

                    // Commit the transaction
                    connectionHandler.CommitTransaction();
                }
            }
        }

        /// <summary>
        /// Update company in data model.
        /// </summary>
        /// <param name="company">
        /// The company to save.
        /// </param>
        public override void Update(ICompany company)
        {
            using (DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, OpCodes.CompanyDataModelCompositeServiceModule.Update))
            {
                using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                {
                    connectionHandler.BeginTransaction();
                    // As in Insert, the company is updated before its children, and commit follows
                    // only if every save returns.
                    base.Update(company);
                    this.SaveChildDtos(company);

                    // Commit the transaction
                    connectionHandler.CommitTransaction();
                }
            }
        }

        /// <summary>
        /// Saves the company.
        /// Saves the specified company to the data model.
        /// </summary>
        /// <param name="company">The company to save.</param>
        public override void Save(ICompany company)
        {
            using (DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, OpCodes.CompanyDataModelCompositeServiceModule.Save))
            {
                using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                {
                    connectionHandler.BeginTransaction();
                    // As in Insert, the company is saved before its children, and commit follows
                    // only if every save returns.
                    base.Save(company);
                    this.SaveChildDtos(company);

                    // Commit the transaction
                    connectionHandler.CommitTransaction();
                }
            }
        }

        /// <summary>
        /// Saves all child contained in company
        /// Saves all supported child's. Uses explicitly the child's service manager.
        /// </summary>
        /// <param name="company">
        /// The company containing the child's
        /// </param>
        private void SaveChildDtos(ICompany company)
        {
            // Save all cost centres
            foreach (var costCentre in company.CostCentres)
            {
                // Null entries in the collection are skipped and not saved.
                if (costCentre != null)
                {
                    // The back-reference is set to this instance before saving and replaces any
                    // Company the child carried, so every saved cost centre points at the company
                    // being written.
                    costCentre.Company = company;
                    // Children are always saved through Save, so insert, update and save of a
                    // company all handle their children the same way.
                    this.CostCentreDataModelAccess.Save(costCentre);
                }
            }

            // Save all branches
            foreach (var branch in company.Branches)
            {
                if (branch != null)
                {
                    // Same back-reference rule as for cost centres: each branch is tied to this
                    // company before it is saved.
                    branch.Company = company;
                    this.BranchDataModelAccess.Save(branch);
                }
            }

            // Save all subject groups
            foreach (var subjectGrp in company.SubjectGroups)
            {
                if (subjectGrp != null)
                {
                    // Subject groups are saved last, after cost centres and branches, each tied to
                    // this company first.
                    subjectGrp.Company = company;
                    this.SubjectGroupDataModelAccess.Save(subjectGrp);
                }
            }
        }
    }
}
