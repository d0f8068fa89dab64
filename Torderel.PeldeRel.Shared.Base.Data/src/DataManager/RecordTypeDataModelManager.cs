/*
 * Reads record-type lookup rows from dbo.N_BELEG_ART, optionally narrowed by filter expressions,
 * and supports no writes. Read wraps the base Read overload in a recorder scope and stores the
 * number of rows found as that scope's return value. QueryOperator, Insert, Update and Delete
 * throw NotImplementedException on every call.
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
    /// <inheritdoc cref="IRecordType" />
    [PublicAPI]
    [DmsService(typeof(IRecordType), Argument = "IRecordType_DataManager")]
    public sealed class RecordTypeDataModelManager : BaseDataModelManager<IRecordType>
    {
        /// <summary>
        /// Selects the name, the id and MANDANT_NR together with the SYS* columns. There is no
        /// WHERE clause, so filtering comes only from the expressions passed to Read.
        /// </summary>
        private const string SelectStatement = @"SELECT [BELEG_ART_BEZ], [BELEG_ART_ID], [MANDANT_NR],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_BELEG_ART]";

        #region IDmsDataModelAccess

        /// <summary>
        /// Unsupported: every call throws NotImplementedException and no operations object is ever
        /// returned.
        /// </summary>
        [PublicAPI]
        public override IDmsDataModelOperations<IRecordType> QueryOperator(params Expression<Func<IRecordType, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in table N_BELEG_ART and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IRecordType> Read(
            params Expression<Func<IRecordType, bool>>[] filterExpressions)
        {
            // The scope is opened under RecordTypeDataModelManagerModule.Read, and the using block
            // disposes it whether the query succeeds or throws.
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                RecordTypeDataModelManagerModule.Read))
            {
                // The fixed SELECT text and the caller's filters go to the base overload together.
                // It returns a list whose Count is recorded next, so an empty result records 0.
                IList<IRecordType> result = Read(SelectStatement, filterExpressions);
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// inserting is not supported for this table
        /// </summary>
        /// <param name="recordType"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IRecordType recordType) => throw new NotImplementedException();

        /// <summary>
        /// updating is not supported for this table
        /// </summary>
        /// <param name="recordType"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IRecordType recordType) => throw new NotImplementedException();

        /// <summary>
        /// deleting is not supported for this table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IRecordType, bool>> filterExpression) => throw new NotImplementedException();

        #endregion
    }
}
