/*
 * Reads and writes the key/value settings table dbo.u_dms_eigenschaften, whose rows each hold an
 * eigenschaft key and a wert value. Read, Insert, Update and Delete each open a recorder scope and
 * pass a fixed SQL statement, together with the dto or the filter, to the matching base overload.
 * Read records the number of rows, Update and Delete record the affected-row count, and Insert
 * records nothing. Only QueryOperator is unsupported, and it throws.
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
    /// <inheritdoc cref="IProperty" />
    [PublicAPI]
    [DmsService(typeof(IProperty), Argument = "IProperty_DataManager")]
    public sealed class PropertyDataModelManager : BaseDataModelManager<IProperty>
    {
        /// <summary>
        /// Only the two setting columns are read; unlike the lookup tables, this table has no SYS*
        /// columns.
        /// </summary>
        private const string SelectStatement = @"
                    SELECT [eigenschaft], [wert]
                        FROM [dbo].[u_dms_eigenschaften]";

        #region IDmsDataModelAccess

        /// <summary>
        /// Every call throws NotImplementedException; use Read for filtered access.
        /// </summary>
        [PublicAPI]
        public override IDmsDataModelOperations<IProperty> QueryOperator(params Expression<Func<IProperty, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in table u_dms_eigenschaften and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IProperty> Read(
            params Expression<Func<IProperty, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                PropertyDataModelManagerModule.Read))
            {
                IList<IProperty> result = Read(SelectStatement, filterExpressions);
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// inserts the given dto into the specific table/view
        /// </summary>
        /// <param name="dto"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IProperty dto)
        {
            // No scope variable is kept here, so no return value is recorded for inserts.
            using (DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                PropertyDataModelManagerModule.Insert))
            {
                // Both columns are supplied as the parameters @eigenschaft and @wert, and the dto
                // is passed with the statement to the base Insert overload.
                const string statementAsFix = @"
                    INSERT INTO [dbo].[u_dms_eigenschaften]
                            ([eigenschaft], 
                            [wert])
                        VALUES
                            (
                            @eigenschaft, @wert);";

                Insert(statementAsFix, dto);
            }
        }

        /// <summary>
        /// updates the given dto of the specific view/table
        /// </summary>
        /// <param name="dto"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IProperty dto)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                PropertyDataModelManagerModule.Update))
            {
                // Only wert changes, and the row is found by its eigenschaft key. A key that has
                // no row updates nothing, and this method raises no error for that.
                const string statementAsFix = @"
                    UPDATE [dbo].[u_dms_eigenschaften]
                       SET [wert] = @wert
                    WHERE [eigenschaft] = @eigenschaft;";

                var affectedRows = Update(statementAsFix, dto);
                // The affected-row count is only recorded in the scope. The method returns void,
                // so callers cannot tell that nothing was updated.
                scope.SetScopeReturnValue(affectedRows);
            }
        }

        /// <summary>
        /// deletes the given dto from the specific view/table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IProperty, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION, PropertyDataModelManagerModule.Delete))
            {
                // The statement has no WHERE clause of its own. The filter expression goes
                // separately to the base Delete overload, whose affected-row count is both
                // recorded and returned.
                const string statementAsFix = "DELETE FROM [dbo].[u_dms_eigenschaften]";

                var affectedRows = Delete(statementAsFix, filterExpression);
                scope.SetScopeReturnValue(affectedRows);
                return affectedRows;
            }
        }

        #endregion
    }
}
