/*
 * Keeps data-quality log entries in dbo.P_DATENQUALITAET as an append-only store: rows can be
 * queried, read and inserted, while Update and Delete always throw NotImplementedException.
 * QueryOperator and Read share a ten-column list without the SYSTIMESTAMP, SYSMODIFYUSER,
 * SYSINDEXSTATE and SYSROWID columns the other managers select. Insert passes a parameterised
 * INSERT and the entry to the base Insert. Every operation records under
 * ClientDataModelManagerModule op codes.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Data manager for <see cref="IDataQualityInfo"/> records.
    /// </summary>
    [DmsService(typeof (IDataQualityInfo), Argument =
                                         "IDataQualityInfo_DataManager"),
     System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "CheckNamespace")]
    public sealed class DataQualityInfoDataModelManager
            : BaseDataModelManager<IDataQualityInfo>
    {
        public override IDmsDataModelOperations<IDataQualityInfo>
                QueryOperator(params Expression<Func<IDataQualityInfo,
                        bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        ClientDataModelManagerModule.QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> filterDictionary;
                // The base turns the filter expressions into the WHERE clause and the dictionary
                // of values that goes to the carrier with it; the clause is logged before use.
                this.GetWhereClauseFromFilterExpressions(out whereClause,
                        out filterDictionary, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);
                // Columns and FROM clause are separate strings and must match Read's SELECT list;
                // the "as" cast passes null when the dictionary does not implement
                // IReadOnlyDictionary.
                IDmsDataModelOperations<IDataQualityInfo> dmsDataModel
                        = new DmsDataModelOperations<IDataQualityInfo>(this,
                                @"[ModifyUserId], [ModifyDate], [XXSysId], [DDCName], [OldValues], [NewValues], [ChangeKey]
                    ,[State], [Message], [PlugInId]",
                                @"FROM [dbo].[P_DATENQUALITAET]",
                                whereClause,
                                filterDictionary as IReadOnlyDictionary<string,
                                        object>);
                scope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModel;
            }
        }

        public override IEnumerable<IDataQualityInfo> Read(
                params Expression<Func<IDataQualityInfo, bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        ClientDataModelManagerModule.Read))
            {
                // A null filter array stays null; otherwise the expressions are copied into a new
                // array before the base Read applies them to this SELECT.
                var result = this.Read(@"SELECT [ModifyUserId], [ModifyDate], [XXSysId], [DDCName]
                            ,[OldValues], [NewValues], [ChangeKey], [State]
                            ,[Message], [PlugInId]
                    FROM [dbo].[P_DATENQUALITAET]",
                        filterExpressions == null
                                ? null
                                : System.Linq.Enumerable.ToArray(
                                        filterExpressions));
                // Count is read without a null check, so this relies on the base Read returning a
                // list; when no row matches, that list has Count 0.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// Insert the given data quality information.
        /// </summary>
        /// <param name="dataQualityInfo">The dataQualitInfo to insert.</param>
        public override void Insert(IDataQualityInfo dataQualityInfo)
        {
            // The scope is not kept in a variable, so no return value is recorded for inserts.
            using (DmsRecorder.RecordScope(Reasons.Writing,
                    ClientDataModelManagerModule.Insert))
            {
                // Values travel as parameters, one @name per column in the column list's order;
                // the statement and the entry go to the base Insert together.
                this.Insert(
                        @"
                    INSERT INTO [dbo].[P_DATENQUALITAET]
                        ([ModifyUserId], [ModifyDate], [XXSysId], [DDCName]
                            ,[OldValues], [NewValues], [ChangeKey], [State]
                            ,[Message], [PlugInId])
                    VALUES
                        (@ModifyUserId, @ModifyDate, @XXSysId, @DDCName
                            ,@OldValues, @NewValues, @ChangeKey, @State
                            ,@Message, @PlugInId);",
                        dataQualityInfo);
            }
        }

        /// <summary>
        /// Updates are not allowed for this table.
        /// </summary>
        /// <param name="dataQualityInfo">Data transfer object to update.</param>
        public override void Update(IDataQualityInfo dataQualityInfo)
        {
            // Log entries are never changed in place; the exception comes before any database
            // access.
            throw new NotImplementedException("Updates are not allowed for this table!");
        }

        /// <summary>
        /// Deletes are not allowed for this table.
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        /// <returns>N/A</returns>
        public override int Delete(
                Expression<Func<IDataQualityInfo, bool>> filterExpression)
        {
            // Rows are never removed through this manager; the call fails before any statement is
            // built.
            throw new NotImplementedException("Updates are not allowed for this table!");
        }
    }
}
