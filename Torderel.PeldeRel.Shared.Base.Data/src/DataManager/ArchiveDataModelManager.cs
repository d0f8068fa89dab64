/*
 * Provides the same document operations as the record manager, but on the view dbo.I_ARCHIV, with
 * dtos built in the archive default context, and adds mail-related reads. ReadMailDependencies
 * turns filter expressions into a WHERE clause and a parameter set, and stores them with the
 * SELECT text and this manager in a DmsMailDataModelOperations object.
 * ExecuteStatementWithParameters runs a given SQL statement on the connection handler's connection
 * and transaction, maps each row, and marks each document as alter-locked. Inserts are always
 * refused and recorded as errors.
 */
#region

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq.Expressions;

#endregion

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <inheritdoc cref="IDmsDocument" />
    [PublicAPI]
    [DmsService(typeof(IDmsDocument), Argument = "IDmsDocument_DataManager_I_ARCHIV")]
    public sealed class ArchiveDataModelManager : DocumentDataModelManager, IDmsMailDataModelExtendedAccess<IDmsDocument>
    {
        /// <summary>
        /// The base receives schema dbo and view I_ARCHIV, the only inputs this class gives it.
        /// </summary>
        public ArchiveDataModelManager()
            : base(dbSchemaName: "dbo", tableName: "I_ARCHIV")
        {
        }

        #region IDmsDataModelAccess

        [PublicAPI]
        public override IDmsDataModelOperations<IDmsDocument> QueryOperator(params Expression<Func<IDmsDocument, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// Runs no query and opens no recorder scope. The base helper fills whereClause and
        /// parameters from the filters, and the returned object keeps them together with the SELECT
        /// text and this manager.
        /// </summary>
        [PublicAPI]
        public IDmsMailDataModelExtensions<IDmsDocument> ReadMailDependencies(
            params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            string selectStatement = SelectStatement;

            GetWhereClauseFromFilterExpressions(out string whereClause, out var parameters, filterExpressions);
            // The parameters are converted with "as", so the operations object receives null if
            // the helper's result is not an IReadOnlyDictionary<string, object>.
            return new DmsMailDataModelOperations<IDmsDocument>(this, selectStatement, whereClause, parameters as IReadOnlyDictionary<string, object>);
        }

        /// <summary>
        /// reads all query filtered entries contained in archive-view I_ARCHIV and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IDmsDocument> Read(
            params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_READ_FUNCTION,
                DocumentDataModelManagersModule.ArchiveRead))
            {
                string selectStatement = SelectStatement;
                var result = this.Read(selectStatement, filterExpressions);

                // -1 marks a null list from the base Read, while 0 marks an empty but valid
                // result.
                scope.SetScopeReturnValue(result != null ? result.Count : -1);
                return result;
            }
        }

        /// <summary>
        /// updates the given dto of the specific view/table
        /// </summary>
        /// <param name="dto"> the dto to be updated </param>
        [PublicAPI]
        public override void Update(IDmsDocument dto)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                DocumentDataModelManagersModule.ArchiveUpdate))
            {
                string updateStatement = this.GetUpdateStatement(dto);

                // The new SysTimeStamp is written onto the caller's dto before the guard and the
                // UPDATE run, so the dto keeps the new value even if either of them throws.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                this.GuardSysIndexStateForUpdate(dto);
                var affectedRows = this.Update(updateStatement, dto);

                scope.SetScopeReturnValue(affectedRows);
            }
        }

        /// <summary>
        /// rejects inserting into the view; always throws a <see cref="DmsDataAccessException"/>
        /// </summary>
        /// <param name="dto"> the dto to insert </param>
        [PublicAPI]
        public override void Insert(IDmsDocument dto)
        {
            // Same message as for I_BELEG: the type name and the UniqueDocId, or <null> for each
            // when missing. For example, a dto with an empty UniqueDocId shows <null> in the
            // second slot.
            string messageText = string.Format(CultureInfo.CurrentCulture,
                "'Directly' inserting into the I_ARCHIV is NOT supported! ({0} | {1})",
                dto != null ? dto.GetType().Name : "<null>",
                dto != null && !string.IsNullOrEmpty(dto.UniqueDocId) ? dto.UniqueDocId : "<null>");

            // The refusal is recorded under ArchiveInsert before it is thrown.
            DmsRecorder.RecordError(DocumentDataModelManagersModule.ArchiveInsert, messageText);

            throw new DmsDataAccessException(messageText);
        }

        /// <summary>
        /// deletes the given dto from the specific view/table
        /// </summary>
        /// <param name="filterExpression"> the filter for the query, like: Deleter.Delete(dto => dto.Guid == someGuid) </param>
        [PublicAPI]
        public override int Delete(Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_INTERFACE_FUNCTION,
                DocumentDataModelManagersModule.ArchiveDelete))
            {
                // The base supplies the DELETE text, and the filter goes to the base Delete
                // overload, whose affected-row count is recorded and returned.
                string deleteStatement = GetDeleteStatement();

                var affectedRows = this.Delete(deleteStatement, filterExpression);
                scope.SetScopeReturnValue(affectedRows);
                return affectedRows;
            }
        }

        #endregion

        /// <summary>
        /// Builds each archive document in ContextInfo.ArchiveDefaultContext. ReadOnly is lifted
        /// only while DocumentDataMapper copies the current row in, and the finally block sets it
        /// back.
        /// </summary>
        protected override IDmsDocument DoMappingFromSqlDataReader(SqlDataReader dataReader)
        {
            IDmsDocument dmsDocument = null;

            try
            {
                var dto = DmsServiceProvider.GetDto<IDmsDocument>(ContextInfo.ArchiveDefaultContext);
                dto.AsDmsDocumentInternal().ReadOnly = false;

                DocumentDataMapper.Map(dto, dataReader);

                dmsDocument = dto;
            }
            finally
            {
                if (dmsDocument != null)
                    dmsDocument.AsDmsDocumentInternal().ReadOnly = true;
            }

            return dmsDocument;
        }

        /// <summary>
        /// Runs the given SQL text with named parameters and returns every result row as a
        /// document. When there are no rows, it returns an empty list and records "found 0
        /// documents".
        /// </summary>
        internal IList<IDmsDocument> ExecuteStatementWithParameters(string sqlStatement,
            IReadOnlyDictionary<string, object> parameters)
        {
            IList<IDmsDocument> result = new List<IDmsDocument>();

            // Unlike the other operations, this scope also receives the statement text and this
            // manager.
            using (var scope = DmsRecorder.RecordScope(
                Reasons.CALL_INTERFACE_FUNCTION,
                DocumentDataModelManagersModule.ExecuteStatementWithParameters,
                sqlStatement, null, this))
            {
                try
                {
                    // The command runs on the handler's connection and inside the handler's
                    // transaction, if it has one. Disposal happens in this order: reader, then
                    // command, then handler.
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    using (var command = new SqlCommand(sqlStatement, connectionHandler.SqlConnection,
                        connectionHandler.SqlTransaction))
                    {
                        // The dictionary is cast with "as", so AddSqlParameters receives null when
                        // the passed object is not an IDictionary<string, object>.
                        AddSqlParameters(command, parameters as IDictionary<string, object>);

                        using (var dataReader = command.ExecuteReader())
                            while (dataReader.Read())
                            {
                                var dmsDocument = this.DoMappingFromSqlDataReader(dataReader);

                                if (dmsDocument != null)
                                {
                                    // Each mapped document gets IS_ALTER_LOCKED set and
                                    // IN_PROCESS_OF_ALTERATION removed. A null mapping result
                                    // skips this step but is still added to the list.
                                    dmsDocument.AsStateAlterable()
                                        .SetState(AlterStates.IS_ALTER_LOCKED);
                                    dmsDocument.AsStateAlterable()
                                        .RemoveState(AlterStates.IN_PROCESS_OF_ALTERATION);
                                }

                                result.Add(dmsDocument);
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in connecting, binding, reading or mapping is recorded and
                    // rethrown as a DmsDataAccessException that carries the statement text and the
                    // original exception. No partial list is returned.
                    DmsRecorder.RecordError(DocumentDataModelManagersModule.ExecuteStatementWithParameters, ex);
                    throw new DmsDataAccessException(
                        $"ERROR while executing modified read '{sqlStatement}'", ex);
                }

                // Unlike the other scopes, the recorded value is text, such as "found 3
                // documents", rather than a number.
                scope.SetScopeReturnValue($"found {result.Count} documents");
            }

            return result;
        }
    }
}
