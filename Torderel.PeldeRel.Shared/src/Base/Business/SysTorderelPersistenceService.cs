/*
 * Reads and updates the one system settings row through a typed data model access object, which is
 * fetched lazily from the work item's service container. GetSysTorderel fetches the row and
 * refuses an empty table. UpdateCaseFileSyncDate reads that row, changes only its sync date and
 * writes it back, while UpdateSysTorderel writes a row the caller supplies. In every method a
 * data-access failure is rethrown as DmsBusinessException, with the original kept as the inner
 * exception.
 */
namespace Torderel.PeldeRel.Shared.Base.Business
{
    using System;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Handles persistence for sysdatev.
    /// </summary>
    [Service(typeof(ISysTorderelPersistenceService))]
    public sealed class SysTorderelPersistenceService : ISysTorderelPersistenceService
    {
        #region private fields --------------------------------------------------
        /// <summary>
        /// Service container given by the framework. Every dependency below is fetched from it on
        /// first use, not in the constructor.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Cache for the data model access service. It stays null until DataModelAccessService is
        /// first read.
        /// </summary>
        private IDmsDataModelAccessService dataModelAccessService;
        // Data access object (for reading, updating)
        private IDmsDataModelAccess<ISysTorderel> sysTorderelDataModelAccess;
        #endregion

        #region construction and destruction ------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="SysTorderelPersistenceService"/> class.
        /// </summary>
        /// <param name="workItem">The workitem.</param>
        public SysTorderelPersistenceService([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }
        #endregion

        #region public methods --------------------------------------------------

        #region ISysTorderelPersistenceService

        #region GetSysTorderel

        /// <summary>
        /// Gets the sysdatev.
        /// </summary>
        /// <returns>
        /// Returns the sysdatev from the database.
        /// </returns>
        public ISysTorderel GetSysTorderel()
        {
            // Both catch blocks turn a failed read into DmsBusinessException, so callers only have
            // to handle that one type.
            try
            {
                // gets the sysdatev row
                var sysdatev = this.SysTorderelDataModelAccess.ReadSingle(null);

                // A null result means the table holds no row at all. That is treated as a broken
                // installation and thrown as a business error instead of being returned.
                if (sysdatev == null)
                {
                    throw new DmsBusinessException("No entry exists in table dbo.sys_torderel! Execute PELDEREL as admin, check installation and try again!");
                }

                return sysdatev;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading sysdatev.", e);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading sysdatev.", e);
            } 
        }
        #endregion

        #region UpdateSysTorderel
        /// <summary>
        /// Updates the sys torderel.
        /// </summary>
        /// <param name="sysTorderel">The sys torderel.</param>
        public void UpdateSysTorderel(ISysTorderel sysTorderel)
        {
            // Null is rejected before the try block, so this failure is not wrapped as a
            // DmsBusinessException.
            Guard.ArgumentNotNull(sysTorderel, nameof(sysTorderel));

            try
            {
                // Unlike UpdateCaseFileSyncDate, nothing is read first. The caller's object is
                // handed to Update as it is.
                this.SysTorderelDataModelAccess.Update(sysTorderel);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating case file sync date.", e);
            } 
        }
        #endregion

        #region UpdateCaseFileSyncDate
        /// <summary>
        /// Updates the case file sync date.
        /// </summary>
        /// <param name="caseFileSyncTime">The case file sync date.</param>
        public void UpdateCaseFileSyncDate(DateTime caseFileSyncTime)
        {
            try
            {
                // Reading through GetSysTorderel applies its empty-table check before any change,
                // so no update is attempted without a stored row.
                var sysdatev = this.GetSysTorderel();

                // The time goes through TrimMilliseconds before it is stored, so the saved value
                // is the trimmed one, not the raw argument.
                var date = caseFileSyncTime.TrimMilliseconds();

                sysdatev.CaseFileSyncDate = date;

                // Only CaseFileSyncDate was changed on the freshly read row, so every other
                // setting is written back with the value just read.
                this.SysTorderelDataModelAccess.Update(sysdatev);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating case file sync date.", e);
            } 
        }
        #endregion

        #endregion

        #endregion

        #region private fixup and initialization properties ----------------------

        /// <summary>
        /// Gets the data model access service.
        /// </summary>
        /// <value>
        /// The data model access service.
        /// </value>
        private IDmsDataModelAccessService DataModelAccessService
        {
            // Looked up from the work item's services on first access and kept in the field, so
            // later reads reuse the same instance.
            get { return this.dataModelAccessService ?? (this.dataModelAccessService = this.workItem.Services.Get<IDmsDataModelAccessService>()); }
        }

        /// <summary>
        /// Gets the sys torderel data model access.
        /// </summary>
        private IDmsDataModelAccess<ISysTorderel> SysTorderelDataModelAccess
        {
            // Built from DataModelAccessService on first use, so the first call here also resolves
            // that service if it was not read yet.
            get { return this.sysTorderelDataModelAccess ?? (this.sysTorderelDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ISysTorderel>()); }
        }
        #endregion
    }
}
