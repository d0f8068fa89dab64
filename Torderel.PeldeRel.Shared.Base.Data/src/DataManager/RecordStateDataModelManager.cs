/*
 * Reads the record-state lookup rows from dbo.N_BELEG_STATUS, optionally narrowed by filter
 * expressions, and allows no writes. Read opens a recorder scope, passes the fixed SELECT text and
 * the filters to the base Read overload, and records the number of rows as the scope's return
 * value. QueryOperator, Insert, Update and Delete all throw NotImplementedException, so callers
 * can only read this table through this manager.
 */
#region

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

#endregion

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <inheritdoc cref="IRecordState" />
    [PublicAPI]
    [DmsService(typeof(IRecordState), Argument = "IRecordState_DataManager")]
    public sealed class RecordStateDataModelManager : BaseDataModelManager<IRecordState>
    {
        /// <summary>
        /// The column list has no WHERE clause, so any narrowing comes from the filters given to
        /// Read, which are passed alongside this text. The SYS* columns are read together with the
        /// lookup columns.
        /// </summary>
        private const string SelectStatement = @"SELECT [BELEG_STATUS_BEZ], [BELEG_STATUS_ID], [BELEG_STATUS_KONTEXT], [BELEG_STATUS_KOLI], [BELEG_STATUS_STANDARD], [BELEG_STATUS_REIHENFOLGE], [BELEG_STATUS_NICHTEDITIERBAR],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_BELEG_STATUS]";

        #region IDmsDataModelAccess

        /// <summary>
        /// Every call throws, whatever filters are given, so callers that need filtered access must
        /// use Read.
        /// </summary>
        [PublicAPI]
        public override IDmsDataModelOperations<IRecordState> QueryOperator(params Expression<Func<IRecordState, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in table N_BELEG_STATUS and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IRecordState> Read(
            params Expression<Func<IRecordState, bool>>[] filterExpressions)
        {
            // The scope is tagged with this module's Read op-code, and the using block disposes it
            // both on normal return and when the base Read throws.
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                RecordStateDataModelManagerModule.Read))
            {
                // The result is typed as IList so its Count can be recorded without enumerating it
                // again; an empty result records 0.
                IList<IRecordState> result = Read(SelectStatement, filterExpressions);
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// inserting is not supported for this table
        /// </summary>
        /// <param name="recordState"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IRecordState recordState) => throw new NotImplementedException();

        /// <summary>
        /// updating is not supported for this table
        /// </summary>
        /// <param name="recordState"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IRecordState recordState) => throw new NotImplementedException();

        /// <summary>
        /// deleting is not supported for this table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IRecordState, bool>> filterExpression) =>
            throw new NotImplementedException();

        #endregion
    }
}
