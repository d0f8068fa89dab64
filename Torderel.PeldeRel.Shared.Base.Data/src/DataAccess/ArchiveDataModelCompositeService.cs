/*
 * Serves documents of the archive context with the same read, update and delete forwarding as the
 * record service, plus a read of mail dependencies through IDmsMailDataModelExtendedAccess. The
 * constructor fixes the context string handed to the base class. Each call fetches the base's
 * DocumentDataModelManager and runs inside a recorder scope. When the manager is null, the call
 * throws DmsDataAccessException, except for the mail read, which returns null. Results are handed
 * back unchanged, including null sequences and null single items.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;

    /// <summary>
    /// Provides CRUD-operations for ARCHIVE(s) - in context I_ARCHIV. Additionally reads the mail dependencies
    /// of archive documents.
    /// </summary>
    [DmsService(typeof(IDmsDocument), Argument = "IDmsDocument_CompositeService_CtxtDocument_I_ARCHIV")]
    public sealed class ArchiveDataModelCompositeService
        : DocumentDataModelCompositeService, IDmsMailDataModelExtendedAccess<IDmsDocument>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveDataModelCompositeService"/> class.
        /// </summary>
        public ArchiveDataModelCompositeService()
            : base("I_ARCHIV")
        {
        }

        #region implements IDmsMailDataModelExtendedAccess<IDmsDocument>

        /// <summary>
        /// Reads record(s) according to filter. EXTENDED access for data-model to read 'mail dependencies' (i.e mailText,
        /// recipients and addresses) for mail-processing.
        /// </summary>
        /// <param name="filterExpressions">
        /// The filter.
        /// </param>
        /// <returns>
        /// <see cref="T:IDmsMailDataModelExtensions" /> to IDmsDocument containing all mail dependencies mapping to filter, and/or
        /// <see langword="null" />
        /// if no MAIL-dependencies returned.
        /// </returns>
        public IDmsMailDataModelExtensions<IDmsDocument> ReadMailDependencies(
            params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            // Starts null and stays null when no manager is available, so callers must handle a
            // null result as well as a missing mail dependency.
            IDmsMailDataModelExtensions<IDmsDocument> rs = null;
            // The scope is not kept in a variable, so nothing beyond the scope itself is recorded
            // for this read.
            using (
                DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DataModelCompositeServiceModule.QueryOperator, typeof(IDmsDocument).Name))
            {
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // AsMailExtendedAccess, an extension from the services extensions namespace,
                    // gives the manager's mail-extended view, and the filters pass through
                    // unchanged.
                    rs = access.AsMailExtendedAccess().ReadMailDependencies(filterExpressions);
                }
            }

            return rs;
        }

        #endregion

        /// <summary>
        /// Reads ARCHIV(S)-item(s) according to filter.
        /// </summary>
        /// <param name="filterExpressions">
        /// Filter for ARCHIV-items to read.
        /// </param>
        /// <returns>
        /// Instance of <see cref="IEnumerable{T}">T:{IDmsDocument}</see> containing all ARCHIV-items, otherwise
        /// NULL on failure.
        /// </returns>
        /// <exception cref="DmsDataAccessException">
        /// Thrown when no document-access for 'archive' is available.
        /// </exception>
        public override IEnumerable<IDmsDocument> Read(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            // Assigned only on the success branch; the other branch always throws, so the value is
            // definitely assigned at the return.
            IEnumerable<IDmsDocument> archives;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.ArchiveRead))
            {
                // The manager is fetched on every call and not cached, then null-checked before
                // use.
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // The filters go to the manager as given; a null sequence is recorded as
                    // "<null>" and returned, not turned into an error.
                    archives = access.Read(filterExpressions);
                    recorder.RecordInformation(archives != null ? "OK" : "<null>");
                }
                else
                {
                    DmsRecorder.RecordError(
                        DocumentCompositeServicesModule.ArchiveRead,
                        "NO document-access for 'archive'!");
                    throw new DmsDataAccessException("NO document-access for 'archive'!");
                }
            }

            return archives;
        }

        /// <summary>
        /// Reads single ARCHIV-item according to filter.
        /// </summary>
        /// <param name="filterExpressions">
        /// Filter for ARCHIV-item to read.
        /// </param>
        /// <returns>
        /// ARCHIV-item mapping to filter-expression, otherwise NULL.
        /// </returns>
        public override IDmsDocument ReadSingle(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            IDmsDocument archive;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.ArchiveReadSingle))
            {
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // The manager's single result is returned as is; a null result is recorded and
                    // not treated as an error.
                    archive = access.ReadSingle(filterExpressions);
                    recorder.RecordInformation(archive != null ? "OK" : "<null>");
                }
                else
                {
                    DmsRecorder.RecordError(
                        DocumentCompositeServicesModule.ArchiveReadSingle,
                        "NO document-access for 'archive'!");
                    throw new DmsDataAccessException("NO document-access for 'archive'!");
                }
            }

            return archive;
        }

        /// <summary>
        /// Updates ARCHIV(S)-item.
        /// </summary>
        /// <param name="dto">
        /// The ARCHIV-item to update, an instance of <see cref="IDmsDocument" />
        /// </param>
        /// <exception cref="DmsDataAccessException">
        /// Thrown when no document-access for 'archive' is available.
        /// </exception>
        public override void Update(IDmsDocument dto)
        {
            // The null check runs before the recorder scope opens, so a missing DTO is not
            // recorded in this method's scope.
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto), "NO document-DTO given!");
            }

            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.ArchiveUpdate))
            {
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // Update returns nothing, so success is recorded only as "Update done", and
                    // any failure surfaces as an exception from the manager.
                    access.Update(dto);
                    recorder.RecordInformation("Update done");
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.ArchiveUpdate, "NO document-access for 'archive'!");
                    throw new DmsDataAccessException("NO document-access for 'archive'!");
                }
            }
        }

        /// <summary>
        /// Deletes ARCHIV(E)-item according to filter.
        /// </summary>
        /// <param name="filterExpression">
        /// The filterExpression, an instance of
        /// <see cref="Expression{T}">T:{Func{IDmsDocument,bool}}</see>.
        /// <example>
        /// The following example shows how to delete a document with ID 1234:
        /// Code example:
        /// <code>
        /// Expression{Func{IDmsDocument, bool}} filter = (document => document.Identifier == 1234));
        /// </code>
        /// </example>
        /// </param>
        /// <returns>
        /// Numer of items actually deleted, otherwise 0.
        /// </returns>
        /// <exception cref="DmsDataAccessException">
        /// Thrown when no document-access for 'archive' is available.
        /// </exception>
        public override int Delete(Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            // Assigned only when the manager is available; otherwise the method throws before the
            // return.
            int rs;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.ArchiveDelete))
            {
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // The filter is not checked here; the manager receives it as given, and its
                    // row count is both recorded and returned.
                    rs = access.Delete(filterExpression);
                    recorder.RecordInformation($"Rows affected by delete: {rs}");
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.ArchiveDelete, "NO document-access for 'archive'!");
                    throw new DmsDataAccessException("NO document-access for 'archive'!");
                }
            }

            return rs;
        }
    }
}
