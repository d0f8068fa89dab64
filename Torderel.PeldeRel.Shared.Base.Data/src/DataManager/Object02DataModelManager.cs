/*
 * Gives read-only access to dbo.N_OBJEKT_02. Read runs a fixed SELECT with the caller's filter
 * expressions through the base Read overload, inside a recorder scope that receives the resulting
 * row count. QueryOperator, Insert, Update and Delete are not supported and throw
 * NotImplementedException whenever they are called.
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
    /// <inheritdoc cref="IObject02" />
    [PublicAPI]
    [DmsService(typeof(IObject02), Argument = "IObject02_DataManager")]
    public sealed class Object02DataModelManager : BaseDataModelManager<IObject02>
    {
        /// <summary>
        /// Follows the same shape as the N_OBJEKT_03 query: MANDANT_ID, MANDANT_NR, the OBJEKT_02
        /// name and id, then the SYS* columns. There is no WHERE clause, so the filters given to
        /// Read supply any restriction.
        /// </summary>
        private const string SelectStatement = @"SELECT [MANDANT_ID], [MANDANT_NR], [OBJEKT_02_BEZ], [OBJEKT_02_ID],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_OBJEKT_02]";

        #region IDmsDataModelAccess

        /// <summary>
        /// Not available for this table: every call throws NotImplementedException with a fixed
        /// message.
        /// </summary>
        [PublicAPI]
        public override IDmsDataModelOperations<IObject02> QueryOperator(params Expression<Func<IObject02, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in table N_OBJEKT_02 and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IObject02> Read(
            params Expression<Func<IObject02, bool>>[] filterExpressions)
        {
            // The scope is opened under Object02DataModelManagerModule.Read, and the using block
            // disposes it on both the return path and the exception path.
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                Object02DataModelManagerModule.Read))
            {
                IList<IObject02> result = Read(SelectStatement, filterExpressions);
                // The recorded value is the list's size, so when no rows match, 0 is recorded
                // rather than nothing.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// inserting is not supported for this table
        /// </summary>
        /// <param name="object02"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IObject02 object02) => throw new NotImplementedException();

        /// <summary>
        /// updating is not supported for this table
        /// </summary>
        /// <param name="object02"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IObject02 object02) => throw new NotImplementedException();

        /// <summary>
        /// deleting is not supported for this table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IObject02, bool>> filterExpression) =>
            throw new NotImplementedException();

        #endregion
    }
}
