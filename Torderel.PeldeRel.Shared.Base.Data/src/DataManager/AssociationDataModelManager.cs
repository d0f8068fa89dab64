/*
 * Serves association documents in [dbo].[I_KAMMER] through the base DocumentDataModelManager,
 * which receives the schema and table name in the constructor. Read, Update and Delete take their
 * statement text from the inherited members, run it through the matching base overload inside a
 * DmsRecorder scope and trace the row count. Insert always records an error and throws.
 * DoMappingFromSqlDataReader turns each row read into an IDmsDocument and leaves it marked
 * read-only.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;

    using global::Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
    using global::Torderel.PeldeRel.Shared.Interfaces;
    using OpCodes = global::Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using global::Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using global::Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    /// <summary>
    /// Data manager for DMS-object `Association` (I_KAMMER).
    /// </summary>
    [DmsService(typeof(IDmsDocument), Argument = "IDmsDocument_DataManager_I_KAMMER")]
    public sealed class AssociationDataModelManager : DocumentDataModelManager
    {
        /// <summary>
        /// Initializes a new <see cref="AssociationDataModelManager" /> instance.
        /// </summary>
        public AssociationDataModelManager()
            : base("dbo", "I_KAMMER")
        {
        }

        public override IDmsDataModelOperations<IDmsDocument> QueryOperator(params System.Linq.Expressions.Expression<System.Func<IDmsDocument, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IDmsDocument> Read(params System.Linq.Expressions.Expression<System.Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Document, OpCodes.DocumentDataModelManagersModule.RecordRead))
            {
                // Called with no arguments, params supplies an empty filter array, not null.
                string query = this.SelectStatement;
                IList<IDmsDocument> resultList = this.Read(query, filterExpressions?.ToArray());
                recordScope.SetScopeReturnValue(resultList?.Count ?? -1);
                return resultList;
            }
        }

        public override void Update(IDmsDocument dto)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.DocumentDataModelManagersModule.AssociationUpdate))
            {
                // The statement text is taken before the dto is changed. The timestamp is then set
                // to the current local time and GuardSysIndexStateForUpdate runs, so the dto
                // handed to the base Update already carries both.
                string query = this.GetUpdateStatement(dto);
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                this.GuardSysIndexStateForUpdate(dto);
                int numRow = this.Update(query, dto);
                // The row count is only traced, and callers get nothing back.
                recordScope.SetScopeReturnValue(numRow);
            }
        }

        /// <summary>
        /// Direct insert is not implemented thus throws.
        /// </summary>
        /// <exception cref="DmsDataAccessException"></exception>
        public override void Insert(IDmsDocument dto)
        {
            // The message is built from the dto's runtime type name and UniqueDocId. A null dto
            // gives "(<null> | <null>)", and a dto with an empty id gives its type name followed
            // by "<null>".
            string errMsg = string.Format(CultureInfo.CurrentCulture, "'Directly' inserting into the I_KAMMER is NOT supported! ({0} | {1})", dto?.GetType().Name ?? "<null>", dto != null && !string.IsNullOrEmpty(dto.UniqueDocId) ? dto.UniqueDocId : "<null>");
            // The error is recorded before the throw, so it appears in the trace even when the
            // caller catches the exception.
            DmsRecorder.RecordError(OpCodes.DocumentDataModelManagersModule.AssociationInsert, errMsg);
            throw new DmsDataAccessException(errMsg);
        }

        public override int Delete(System.Linq.Expressions.Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.DocumentDataModelManagersModule.AssociationDelete))
            {
                // The DELETE text comes from the base class, and the filter expression is handed
                // over beside it. The row count is both traced and returned.
                string query = this.GetDeleteStatement();
                int numRow = this.Delete(query, filterExpression);
                recordScope.SetScopeReturnValue(numRow);
                return numRow;
            }
        }

        protected override IDmsDocument DoMappingFromSqlDataReader(SqlDataReader dataReader)
        {
            IDmsDocument dmsDocument = null;
            try
            {
                // The dto is requested for the association context. ReadOnly is cleared first so
                // that the mapper can set its properties from the reader's current row.
                IDmsDocument dmsDocumentDto = DmsServiceProvider.GetDto<IDmsDocument>(ContextInfo.AssociationDefaultContext);
                dmsDocumentDto.AsDmsDocumentInternal().ReadOnly = false;
                DocumentDataMapper.Map<IDmsDocument, SqlDataReader>(dmsDocumentDto, dataReader);
                dmsDocument = dmsDocumentDto;
            }
            finally
            {
                // The finally block sets ReadOnly back to true, so a document leaves this method
                // with the flag set.
                if (dmsDocument != null)
                {
                    dmsDocument.AsDmsDocumentInternal().ReadOnly = true;
                }
            }

            return dmsDocument;
        }
    }
}
