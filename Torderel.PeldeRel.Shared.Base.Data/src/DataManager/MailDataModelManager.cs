/*
 * Serves stored e-mail documents from the dbo.I_EMAIL table as IDmsDocument objects, passing the
 * schema and table to the DocumentDataModelManager base. Read, Update and Delete each open a
 * recorder scope, take their SQL from the base, run it through the matching base overload and
 * record the outcome as the scope's return value. For each row read, the base calls
 * DoMappingFromSqlDataReader, which gets a document from the service provider, fills it from the
 * reader and returns it read-only. Direct inserts and the query operator are refused with
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    #region MailDataModelManager

    /// <summary>
    /// Data manager for Mail.
    /// </summary>
    [DmsService(typeof(IDmsDocument),
            Argument = "IDmsDocument_DataManager_I_EMAIL"),
     SuppressMessage("ReSharper", "CheckNamespace")]
    public sealed class MailDataModelManager : DocumentDataModelManager
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MailDataModelManager()
                : base("dbo", "I_EMAIL")
        {
        }

        /// <summary>
        /// NOT implemented!
        /// </summary>
        /// <param name="filterExpressions">filter-expression</param>
        /// <returns>N/A</returns>
        public override IDmsDataModelOperations<IDmsDocument> QueryOperator(
                params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            // Always throws, so mail documents can only be fetched through Read with filter
            // expressions, not through a query carrier.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        /// <summary>
        /// Read operation.
        /// </summary>
        /// <param name="filterExpressions">filter-expression</param>
        /// <returns></returns>
        public override IEnumerable<IDmsDocument> Read(
            params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.DataOperation,
                        DocumentDataModelManagersModule.MailRead)
            )
            {
                string statement = this.SelectStatement;
                // A null filter array is passed on as null; otherwise the params array is copied
                // into a new array before the base Read gets it.
                var result = this.Read(statement, filterExpressions == null
                        ? null
                        : System.Linq.Enumerable.ToArray(filterExpressions));
                // Records the number of documents read, or -1 when the base read returns null, so
                // an empty result (0) and a missing one stay apart in the recording.
                scope.SetScopeReturnValue(result != null
                        ? result.Count
                        : -1);
                return result;
            }
        }

        /// <summary>
        /// Update operation.
        /// </summary>
        /// <param name="dto">Data transfer object.</param>
        public override void Update(IDmsDocument dto)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        DocumentDataModelManagersModule.MailUpdate)
            )
            {
                string statement = this.GetUpdateStatement(dto);
                // Stamps local time (DateTime.Now, not UTC) through TrimMilliseconds directly on
                // the caller's object, so the caller sees the new value after the call.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // Runs after the timestamp is set and before the write; anything it throws stops
                // the update before the base Update is reached.
                this.GuardSysIndexStateForUpdate(dto);
                var result = this.Update(statement, dto);
                scope.SetScopeReturnValue(result);
            }
        }

        /// <summary>
        /// NOT supported!
        /// </summary>
        /// <param name="dto">N/A</param>
        public override void Insert(IDmsDocument dto)
        {
            // The message names the document's runtime type and UniqueDocId, falling back to
            // <null> for a null document or an empty id; a null dto gives "(<null> | <null>)".
            string msg = $"'Directly' inserting into the I_EMAIL is NOT supported! "
                    + $"({(dto != null ? dto.GetType().Name : "<null>")} | "
                    + $"{(dto != null && !string.IsNullOrEmpty(dto.UniqueDocId) ? dto.UniqueDocId : "<null>")})";
            // The error is recorded before the throw, so the refusal is logged even if the caller
            // catches the exception.
            DmsRecorder.RecordError(DocumentDataModelManagersModule.MailInsert, msg);
            throw new DmsDataAccessException(msg);
        }

        /// <summary>
        /// Delete Operation.
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        /// <returns>Number of deleted records.</returns>
        public override int Delete(
            Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        DocumentDataModelManagersModule.MailDelete)
            )
            {
                // The statement takes no arguments; the filter expression goes separately to the
                // base Delete, whose count is both recorded and returned.
                string statement = this.GetDeleteStatement();
                var result = this.Delete(statement, filterExpression);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Callback from the WlBaseDocument.Read method. This method
        /// is called back, when a document data-object is required. The
        /// mapping should match the Create method.
        /// <example>
        /// The "SELECT [SYSROWID], [GUID], [DOCUMENT_SIZE] FROM [IXARCCONTENT]"
        /// will be mapped to
        /// "IDmsDocument = { SysRowId, UniqueDocId, DocumentSize }"
        /// </example>
        /// <seealso cref="DataManager.Read"/>
        /// </summary>
        /// <param name="dataReader">Open data-reader, advanced to the
        /// next available record.</param>
        /// <returns>Return a fully hydrated object of the type the callback
        /// is responsible for as an <see cref="IDmsDocument"/>.</returns>
        protected override IDmsDocument
                DoMappingFromSqlDataReader(
                    SqlDataReader dataReader)
        {
            IDmsDocument dto = null;
            try
            {
                // Do NOT use the new keyword!
                IDmsDocument newDto = DmsServiceProvider.GetDto<IDmsDocument>(
                        ContextInfo.MailDefaultContext);
                // The fresh document is made writable first because the mapper sets its properties
                // from the current reader row.
                newDto.AsDmsDocumentInternal().ReadOnly = false;
                DocumentDataMapper.Map<IDmsDocument, SqlDataReader>(
                        newDto,
                        dataReader);
                // dto is assigned only after mapping completes; the finally block then marks it
                // read-only, so every document this method returns is read-only.
                dto = newDto;
            }
            finally
            {
                if (dto != null)
                {
                    dto.AsDmsDocumentInternal().ReadOnly = true;
                }
            }
            return dto;
        }
    }

    #endregion

}
