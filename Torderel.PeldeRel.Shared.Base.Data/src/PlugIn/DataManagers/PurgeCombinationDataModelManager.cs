/*
 * Gives access to P_PURGE_DOC_UID_COMBINATION rows for the IPurgeCombination type in three ways:
 * reading them directly, building an operations object, and deleting them by filter. Read and
 * QueryOperator list the same three columns, and each filter is a LINQ expression that the
 * inherited base receives. Delete is the one write path here that reaches the table; it passes a
 * bare DELETE statement together with the filter to the inherited Delete.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.DataManager;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn.DataManagers
{
    /// <summary>
    /// Manager for data-access to purge-combinations defined in P_PURGE_DOC_UID_COMBINATION.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For Shared-common, the default backend is compliant with Saperion be-enumeration.
    /// </para>
    /// </remarks>
    [DmsService(typeof(Interfaces.DomainModel.IPurgeCombination), Argument = "IPurgeCombination_DataManager")]
    public sealed class PurgeCombinationDataModelManager : BaseDataModelManager<Interfaces.DomainModel.IPurgeCombination>
    {
        /// <see cref="IDmsDataModelOperator{T}.QueryOperator" />
        public override IDmsDataModelOperations<IPurgeCombination> QueryOperator(params Expression<Func<IPurgeCombination, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, PurgeCombinationDataModelModule.QueryOperator))
            {
                // get where-clause and arguments
                string whereClause;
                IDictionary<string, object> whereArguments;
                // Produces the where-clause text and its parameter values from the filters; the
                // text is logged, and the values are kept apart and passed on as arguments.
                GetWhereClauseFromFilterExpressions(out whereClause, out whereArguments, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);

                // Columns appear in the same order as in the SELECT in Read. The FROM clause is
                // passed separately from both the column list and the where-clause.
                var result = new DmsDataModelOperations<IPurgeCombination>(
                    this,
                    @"[UNIQUE_DOK_ID_XHDOC_DOCUMENT]
                                  ,[XHDOC_SUBDOCUMENT]
                                  ,[STATUS]",
                    "FROM [dbo].[P_PURGE_DOC_UID_COMBINATION]",
                    whereClause,
                    whereArguments as IReadOnlyDictionary<string, object>);
                scope.RecordInformation("operator-carrier CREATED!");

                return result;
            }
        }

        /// <see cref="BaseDataModelManager{T}.Read" />
        public override IEnumerable<IPurgeCombination> Read(params Expression<Func<IPurgeCombination, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, PurgeCombinationDataModelModule.Read))
            {
                // The SELECT ends after the FROM clause, and any restriction comes from the
                // filters. The filters are copied into a new array, or stay null if the caller
                // passed null.
                var result = Read(@"
                    SELECT [UNIQUE_DOK_ID_XHDOC_DOCUMENT]
                          ,[XHDOC_SUBDOCUMENT]
                          ,[STATUS]
                      FROM [dbo].[P_PURGE_DOC_UID_COMBINATION]", 
                    filterExpressions?.ToArray());
                // Records the number of rows read as the scope's return value.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <see cref="BaseDataModelManager{T}.Update" />
        public override void Update(IPurgeCombination dto)
        {
            throw new NotImplementedException("update-operator NOT implemented!");
        }

        /// <see cref="BaseDataModelManager{T}.Insert" />
        public override void Insert(IPurgeCombination dto)
        {
            throw new NotImplementedException("insert-operator NOT implemented!");
        }

        /// <see cref="BaseDataModelManager{T}.Delete" />
        public override int Delete(Expression<Func<IPurgeCombination, bool>> filterExpression)
        {
            // The statement has no WHERE of its own; the inherited Delete receives the filter
            // expression alongside it, and its integer result is returned to the caller unchanged.
            return Delete("DELETE FROM [dbo].[P_PURGE_DOC_UID_COMBINATION]", filterExpression);
        }
    }
}
