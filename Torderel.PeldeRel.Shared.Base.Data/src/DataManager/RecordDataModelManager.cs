/*
 * Reads, updates and deletes document rows of the view dbo.I_BELEG, turns each result row into a
 * read-only IDmsDocument, and refuses direct inserts. The constructor hands the schema and view
 * name to the DocumentDataModelManager base, whose SelectStatement, GetUpdateStatement and
 * GetDeleteStatement provide the statement texts. Each public operation opens a recorder scope,
 * runs its statement through a base overload and records a count.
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
    [DmsService(typeof(IDmsDocument), Argument = "IDmsDocument_DataManager_I_BELEG")]
    public sealed class RecordDataModelManager : DocumentDataModelManager
    {
        /// <summary>
        /// Schema dbo and view I_BELEG are the only inputs this class gives the base; the archive
        /// manager passes I_ARCHIV instead.
        /// </summary>
        public RecordDataModelManager()
            : base(dbSchemaName: "dbo", tableName: "I_BELEG")
        {
        }

        #region IDmsDataModelAccess

        [PublicAPI]
        public override IDmsDataModelOperations<IDmsDocument> QueryOperator(params Expression<Func<IDmsDocument, bool>>[] filterExpressions) =>
            throw new NotImplementedException("query-operator NOT implemented!");

        /// <summary>
        /// reads all query filtered entries contained in record-view I_BELEG and returns them
        /// </summary>
        [PublicAPI]
        public override IEnumerable<IDmsDocument> Read(
            params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.CALL_READ_FUNCTION,
                DocumentDataModelManagersModule.RecordRead))
            {
                string selectStatement = SelectStatement;
                var result = this.Read(selectStatement, filterExpressions);

                // A null list from the base Read is recorded as -1, so a recorded 0 still means an
                // empty but valid result.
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
                DocumentDataModelManagersModule.RecordUpdate))
            {
                string updateStatement = this.GetUpdateStatement(dto);

                // SysTimeStamp is overwritten with the value of DateTime.Now.TrimMilliseconds
                // before the guard and the update run. As a result, the caller's dto carries the
                // new stamp even if either of those steps throws.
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
            // The message is built from the dto's runtime type name and its UniqueDocId, each
            // replaced by <null> when missing. A null dto gives "(<null> | <null>)", so a null
            // argument still ends in the DmsDataAccessException rather than a null dereference.
            string messageText = string.Format(CultureInfo.CurrentCulture,
                "'Directly' inserting into the I_BELEG is NOT supported! ({0} | {1})",
                dto != null ? dto.GetType().Name : "<null>",
                dto != null && !string.IsNullOrEmpty(dto.UniqueDocId) ? dto.UniqueDocId : "<null>");

            // The refusal is recorded under RecordInsert before it is thrown, so it shows up in
            // the recorder even if the caller swallows the exception.
            DmsRecorder.RecordError(DocumentDataModelManagersModule.RecordInsert, messageText);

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
                DocumentDataModelManagersModule.RecordDelete))
            {
                // The base builds this statement without arguments. The filter expression is
                // handed separately to the base Delete overload, which returns the affected-row
                // count.
                string deleteStatement = GetDeleteStatement();

                var affectedRows = this.Delete(deleteStatement, filterExpression);
                scope.SetScopeReturnValue(affectedRows);
                return affectedRows;
            }
        }

        #endregion

        /// <summary>
        /// Called once for each reader row. A fresh dto is taken from DmsServiceProvider in
        /// ContextInfo.RecordDefaultContext and made writable so DocumentDataMapper can fill it
        /// from the current row. The finally block sets it read-only again before it is returned.
        /// </summary>
        protected override IDmsDocument DoMappingFromSqlDataReader(SqlDataReader dataReader)
        {
            IDmsDocument dmsDocument = null;

            try
            {
                var dto = DmsServiceProvider.GetDto<IDmsDocument>(ContextInfo.RecordDefaultContext);
                dto.AsDmsDocumentInternal().ReadOnly = false;

                DocumentDataMapper.Map(dto, dataReader);

                dmsDocument = dto;
            }
            finally
            {
                if (dmsDocument != null)
                {
                    dmsDocument.AsDmsDocumentInternal().ReadOnly = true;
                }
            }

            return dmsDocument;
        }
    }
}
