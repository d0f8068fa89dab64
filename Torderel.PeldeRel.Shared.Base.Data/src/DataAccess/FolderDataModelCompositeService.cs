/*
 * Guards folder writes: insert and update reach the base composite only when the folder's area is
 * set and can be read back from the area store, and a filtered delete goes through only when every
 * matching folder holds no registers. Each public method opens a connection handler and begins a
 * transaction. It then runs its guard. On success it calls the base operation and commits;
 * otherwise it rolls back, records an error and throws DmsDataAccessException. The guards read
 * through the area and register accessors, so their checks run after BeginTransaction and before
 * the write.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    /// <summary>
    /// Definition of manager-composite for accessing folder(s).
    /// </summary>
    [DmsService(typeof(IFolder), Argument = "IFolder_CompositeService")]
    public sealed class FolderDataModelCompositeService : DmsDataModelCompositeService<IFolder>
    {
        #region privates

        /// <summary>
        /// Cached area accessor, filled on first use by AreaDataAccess and read only by
        /// GuardFolderParent.
        /// </summary>
        private IDmsDataModelAccess<IArea> _areaDataAccess;

        #endregion

        /// <summary>
        /// Inserts a folder - inserts it only, if area NOT <null> and AREA exists.
        /// </summary>
        /// <param name="dto">
        /// The folder.
        /// </param>
        public override void Insert(IFolder dto)
        {
            // The guard runs after BeginTransaction, so the area check and the insert both sit
            // between the same begin and the commit or rollback.
            using (var ctxtHandler = DataModelConnectionManager.GetConnectionHandler())
            {
                ctxtHandler.BeginTransaction();
                if (this.GuardFolderParent(dto))
                {
                    base.Insert(dto);
                    ctxtHandler.CommitTransaction();
                }
                else
                {
                    // Rollback happens before the error is recorded and thrown, so the transaction
                    // is closed before the exception leaves the using block; Area?.Description
                    // keeps the message buildable when the folder has no area.
                    ctxtHandler.RollbackTransaction();
                    var message =
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            "cannot create folder {0} (area: {1}), because area-parent is NOT valid!",
                            dto.Name,
                            dto.Area?.Description);
                    DmsRecorder.RecordError(
                        ArpDataModelCompositeServicesModule.FolderInsert,
                        message);
                    // An invalid area surfaces as DmsDataAccessException, while a null folder
                    // surfaces earlier as ArgumentNullException from the guard.
                    throw new DmsDataAccessException(message);
                }
            }
        }

        /// <summary>
        /// Updates a folder - updates it only, if the folder's area NOT <null> and AREA exists.
        /// </summary>
        /// <param name="dto">
        /// The folder.
        /// </param>
        public override void Update(IFolder dto)
        {
            using (var ctxtHandler = DataModelConnectionManager.GetConnectionHandler())
            {
                ctxtHandler.BeginTransaction();
                // Same guard as Insert: an update that points a folder at an area with Identifier
                // 0, or at an area that can no longer be read, is rolled back and rejected.
                if (this.GuardFolderParent(dto))
                {
                    base.Update(dto);
                    ctxtHandler.CommitTransaction();
                }
                else
                {
                    ctxtHandler.RollbackTransaction();
                    var message =
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            "cannot update folder {0} (area: {1}), because area-parent is NOT valid!",
                            dto.Name,
                            dto.Area?.Description);
                    DmsRecorder.RecordError(
                        ArpDataModelCompositeServicesModule.FolderUpdate,
                        message);
                    throw new DmsDataAccessException(message);
                }
            }
        }

        /// <summary>
        /// Deletes FOLDER(s) - folder(s) will be deleted only, if folder(s) are empty.
        /// </summary>
        /// <param name="filterExpression">
        /// The filterExpression.
        /// </param>
        /// <returns>
        /// Number of items deleted, otherwise 0.
        /// </returns>
        public override int Delete(Expression<Func<IFolder, bool>> filterExpression)
        {
            // Assigned only on the commit path; the else branch always throws, so the return below
            // is reached only after a successful delete.
            int deleteCount;
            using (var ctxtHandler = DataModelConnectionManager.GetConnectionHandler())
            {
                ctxtHandler.BeginTransaction();
                // The guard reads every folder the filter matches and checks each one for
                // registers before any row is deleted.
                if (this.GuardFolderChildren(filterExpression))
                {
                    // The count is whatever the base delete reports for the same filter.
                    deleteCount = base.Delete(filterExpression);
                    ctxtHandler.CommitTransaction();
                }
                else
                {
                    ctxtHandler.RollbackTransaction();
                    DmsRecorder.RecordError(
                        ArpDataModelCompositeServicesModule.FolderDelete,
                        "cannot delete folder(s) with filter because NOT EMPTY!");
                    throw new DmsDataAccessException("cannot delete folder(s) with filter because NOT EMPTY!");
                }
            }

            return deleteCount;
        }

        /// <summary>
        /// Gets _areaDataAccess.
        /// </summary>
        private IDmsDataModelAccess<IArea> AreaDataAccess =>
            this._areaDataAccess ?? (this._areaDataAccess = LazyInitializer.EnsureInitialized(
                ref this._areaDataAccess,
                () => DataModelAccessService.AsDataModelAccess<IArea>()));

        /// <summary>
        /// Checks whether or not folder's AREA exists.
        /// </summary>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <returns>
        /// True if folder's AREA exists, otherwise false.
        /// </returns>
        private bool GuardFolderParent(IFolder folder)
        {
            // A null folder throws here, before any scope is recorded, so Insert and Update leave
            // without reaching their rollback branch.
            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder), "NO folder given!");
            }

            bool isAreaValid;
            using (var recorder = DmsRecorder.RecordScope(
                       Reasons.RecordInformationDbLoad,
                       ArpDataModelCompositeServicesModule.GuardFolderParent,
                       folder.Name))
            {
                // Identifiers of 0 or below count as an area that was never stored, so no query is
                // made; for example, an Area with Identifier 0 yields false at once.
                if (folder.Area == null || folder.Area.Identifier <= 0)
                {
                    recorder.RecordInformation("NO valid area given");
                    isAreaValid = false;
                }
                else
                {
                    // For an Identifier of 7, this reads the areas whose Identifier equals 7 and
                    // returns true if at least one comes back.
                    isAreaValid = this.AreaDataAccess.Read(area => area.Identifier == folder.Area.Identifier)
                        .Any();
                }

                recorder.SetScopeReturnValue(isAreaValid);
            }

            return isAreaValid;
        }

        /// <summary>
        /// Checks whether or not BulkExpression Delete o folders targets to non-empty folders.
        /// </summary>
        /// <param name="filterExpression">
        /// Folder's filter-expression.
        /// </param>
        /// <returns>
        /// True if folders are empty, otherwise false.
        /// </returns>
        private bool GuardFolderChildren(Expression<Func<IFolder, bool>> filterExpression)
        {
            // Starts true and is overwritten by each folder checked, so the result is the
            // emptiness of the last folder examined.
            var empty = true;
            if (filterExpression == null)
            {
                throw new ArgumentNullException(nameof(filterExpression), "NO filter-expression given!");
            }

            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbLoad, ArpDataModelCompositeServicesModule.GuardFolderChildren, null))
            {
                try
                {
                    // Ensure to get actual folders
                    var folders = this.GetDataModelManager().Read(filterExpression);
                    // A null sequence from the manager is only recorded as information, and no
                    // folder is checked.
                    if (folders != null)
                    {
                        // Each folder costs one register query, and the loop stops at the first
                        // folder that holds registers; for example, folder A with no registers
                        // gives true, folder B with two gives false, and the loop breaks at B and
                        // returns false.
                        foreach(var folder in folders)
                        {
                            empty = this.IsFolderEmpty(folder);
                            if (!empty)
                                break;
                        }
                    }
                    else
                    {
                        recorder.RecordInformation("NO folders according to filter!");
                    }
                }
                catch (Exception ex)
                {
                    // The failure is recorded, then rethrown with a bare throw so the original
                    // stack trace is kept.
                    DmsRecorder.RecordError(ArpDataModelCompositeServicesModule.GuardFolderChildren, ex);
                    throw;
                }

                recorder.SetScopeReturnValue(empty);
            }

            return empty;
        }

        /// <summary>
        /// Checks whether or not folder is empty.
        /// </summary>
        /// <param name="folder">
        /// Folder to check.
        /// </param>
        /// <returns>
        /// Result is TRUE, if folder has NO register(s) as children, otherwise FALSE.
        /// </returns>
        private bool IsFolderEmpty(IFolder folder)
        {
            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder), "folder is <null>!");
            }

            bool empty;
            using (
                var recorder = DmsRecorder.RecordScope(
                    Reasons.RecordInformationDbLoad,
                    ArpDataModelCompositeServicesModule.IsFolderEmpty,
                    folder.Name))
            {
                // Ensure to get actual registers
                var registers = DataModelAccessService.AsDataModelAccess<IRegister>()
                                    .Read(register => register.Folder.Identifier == folder.Identifier);
                // Registers are matched on their folder's Identifier, and a fresh register
                // accessor is requested on every call rather than cached like the area accessor; a
                // null sequence counts as empty.
                if (registers != null)
                {
                    // Any() stops at the first register found, so a folder with a single register
                    // is already not empty.
                    empty = !registers.Any();
                }
                else
                {
                    recorder.RecordInformation("NO registers-sequence (<null>)");
                    empty = true;
                }
                recorder.SetScopeReturnValue(empty);
            }

            return empty;
        }
    }
}
