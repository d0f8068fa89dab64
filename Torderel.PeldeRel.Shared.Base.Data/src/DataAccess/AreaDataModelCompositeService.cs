/*
 * Deletes areas only after checking, inside a transaction, that every area matched by the filter
 * holds no folders. Delete opens a connection handler and a transaction, then asks
 * GuardAreaChildren for permission. It then either runs the generic delete and commits, or rolls
 * back and throws. GuardAreaChildren reads the matching areas and checks them one by one through
 * IsAreaEmpty, which queries folders by area identifier through the shared data-model access
 * service.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.DataManager;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
    /// <summary>
    /// DMS-composite service for plugin-backend in ViewDocbox-application.
    /// </summary>
    [DmsService(typeof(IArea), Argument = "IArea_CompositeService")]
    public sealed class AreaDataModelCompositeService : DmsDataModelCompositeService<IArea>
    {
        /// <see cref="BaseDataModelManager{T}.Delete(Expression{Func{ T,bool}})" />
        /// <remarks>
        /// <para>
        /// Overridden to guard deletion of area(s) according to requests from the Admin-client. Before the generic delete-
        /// operation could be processed, it would be guarded that no folders resp. documents are contained within the area(s).
        /// In case that the guard returned positive (delete requested is allowed), the generic delete-operation is done.
        /// </para>
        /// </remarks>
        public override int Delete(Expression<Func<IArea, bool>> filterExpression)
        {
            using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
            {
                // The transaction begins before the guard reads areas and folders, so the check
                // and the delete both happen between the same begin and commit.
                connectionHandler.BeginTransaction();
                // order matters
                if (GuardAreaChildren(filterExpression))
                {
                    // Reached only when the guard returned true; the row count from the generic
                    // delete is returned after the commit.
                    var result = base.Delete(filterExpression);
                    connectionHandler.CommitTransaction();
                    return result;
                }
                else
                {
                    // Reached when any matched area has folders; this case ends in the NOT EMPTY
                    // exception.
                    connectionHandler.RollbackTransaction();
                    DmsRecorder.RecordError(ArpDataModelCompositeServicesModule.AreaDelete, "cannot delete area(s) with filter because NOT EMPTY!");
                    throw new Interfaces.DmsDataAccessException("cannot delete area(s) with filter because NOT EMPTY!");
                }
            }
        }

        private bool GuardAreaChildren(Expression<Func<IArea, bool>> filterExpression)
        {
            // Starts true, so the guard returns true when no areas were read or every area checked
            // was empty.
            var result = true;

            if (filterExpression == null)
            {
                throw new ArgumentNullException(nameof(filterExpression), "NO filter-expression given!");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.OperatorCondition, ArpDataModelCompositeServicesModule.GuardAreaChildren))
            {
                try
                {
                    // get areas according to filter
                    var areas = GetDataModelManager().Read(filterExpression);
                    if (areas != null)
                    {
                        // Stops at the first area with folders. For areas A (no folders), B (two
                        // folders) and C, the result becomes true at A and false at B, and C is
                        // never checked.
                        foreach (var area in areas)
                        {
                            result = IsAreaEmpty(area);
                            if (!result)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        scope.RecordInformation("NO areas according to filter!");
                    }
                }
                catch (Exception dmsEx)
                {
                    // The error is recorded and then rethrown with throw, so Delete receives the
                    // original exception and stack trace; the scope's return value is not set on
                    // this path.
                    DmsRecorder.RecordError(ArpDataModelCompositeServicesModule.GuardAreaChildren, dmsEx);
                    throw;
                }
                scope.SetScopeReturnValue(result);
            }

            return result;
        }

        // indicating that the given area holds no folders
        private bool IsAreaEmpty(IArea area)
        {
            if (area == null)
            {
                throw new ArgumentNullException(nameof(area), "area is <null>!");
            }

            bool result;
            using (var scope = DmsRecorder.RecordScope(Reasons.OperatorCondition, ArpDataModelCompositeServicesModule.IsAreaEmpty, area.Name))
            {
                // Requests only folders whose area identifier equals this area's identifier;
                // documents are not queried here.
                var childSequence = DataModelAccessService.AsDataModelAccess<IFolder>().Read(
                    folder => folder.Area.Identifier == area.Identifier);
                if (childSequence != null)
                {
                    // Any stops at the first folder it finds, so true means the sequence yielded
                    // no folders at all.
                    result = !childSequence.Any();
                }
                else
                {
                    scope.RecordInformation("NO folders-sequence (<null>)");
                    // A null folder sequence counts as an empty area, so the guard lets deletion
                    // go ahead for that area.
                    result = true;
                }
                scope.SetScopeReturnValue(result);
            }

            return result;
        }
    }
}
