/*
 * Reads rows of the object table dbo.N_OBJEKT_03, optionally narrowed by filter expressions, and
 * refuses every change. Read is the only working entry point: it runs the fixed SELECT through the
 * base Read overload inside a recorder scope and records how many rows were found. QueryOperator,
 * Insert, Update and Delete throw NotImplementedException.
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
    /// <inheritdoc cref="IObject03" />
    [PublicAPI]
    [DmsService(typeof(IObject03), Argument = "IObject03_DataManager")]
    public sealed class Object03DataModelManager : BaseDataModelManager<IObject03>
    {
        /// <summary>
        /// Reads MANDANT_ID and MANDANT_NR, the OBJEKT_03 name and id, and the SYS* columns. There
        /// is no WHERE clause, so narrowing depends only on the filters handed to Read.
        /// </summary>
        private const string SelectStatement = @"SELECT [MANDANT_ID], [MANDANT_NR], [OBJEKT_03_BEZ], [OBJEKT_03_ID],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_OBJEKT_03]";

        #region IDmsDataModelAccess

        /// <summary>
        /// Every call throws, so no operations object is ever produced for this table.
        /// </summary>
        [PublicAPI]
        public override IDmsDataModelOperations<IObject03> QueryOperator(params Expression<Func<IObject03, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in table N_OBJEKT_03 and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IObject03> Read(
            params Expression<Func<IObject03, bool>>[] filterExpressions)
        {
            // The scope tags the call with Object03DataModelManagerModule.Read, and the using
            // block disposes it even when the read throws.
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                Object03DataModelManagerModule.Read))
            {
                IList<IObject03> result = Read(SelectStatement, filterExpressions);
                // The number of rows is recorded as the scope's return value before the list is
                // handed back, for example 4 when four objects match.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// inserting is not supported for this table
        /// </summary>
        /// <param name="object03"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IObject03 object03) => throw new NotImplementedException();

        /// <summary>
        /// updating is not supported for this table
        /// </summary>
        /// <param name="object03"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IObject03 object03) => throw new NotImplementedException();

        /// <summary>
        /// deleting is not supported for this table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IObject03, bool>> filterExpression) =>
            throw new NotImplementedException();

        #endregion
    }
}
