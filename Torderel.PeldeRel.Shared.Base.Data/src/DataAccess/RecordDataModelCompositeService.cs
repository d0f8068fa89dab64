/*
 * Serves documents of the record context. The constructor fixes the context string handed to the
 * base class, and each read, update and delete forwards to the base's DocumentDataModelManager
 * inside a recorder scope. Every operation fetches that manager anew; when it is null, the
 * operation records an error and throws DmsDataAccessException instead of returning a default.
 * Results from the manager, including null sequences and null single items, are passed back
 * unchanged after the scope records whether they were null. No transaction is opened here.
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

    /// <summary>
    /// Provides CRUD-operations for RECORD(s) - in context I_BELEG.
    /// </summary>
    [DmsService(typeof(IDmsDocument), Argument = "IDmsDocument_CompositeService_CtxtDocument_I_BELEG")]
    public sealed class RecordDataModelCompositeService : DocumentDataModelCompositeService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecordDataModelCompositeService"/> class.
        /// </summary>
        public RecordDataModelCompositeService()
            : base("I_BELEG")
        {
        }

        /// <summary>
        /// Reads record(s) according to filter.
        /// </summary>
        /// <param name="filterExpressions">
        /// The filter.
        /// </param>
        /// <returns>
        /// <see cref="IEnumerable{T}">T:{IDmsDocument}</see> containing all records mapping to filter, or <see langword="null" />
        /// if no record(s) returned.
        /// </returns>
        public override IEnumerable<IDmsDocument> Read(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            // Assigned only on the success branch; the other branch always throws, so the value is
            // definitely assigned at the return.
            IEnumerable<IDmsDocument> records;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.RecordRead))
            {
                // The manager is read into a local once, so the null check and the call use the
                // same instance.
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // The filter array goes to the manager as given, so the manager decides what
                    // an empty params array means.
                    records = access.Read(filterExpressions);
                    recorder.RecordInformation(records != null ? "OK" : "<null>");
                }
                else
                {
                    DmsRecorder.RecordError(
                        DocumentCompositeServicesModule.RecordRead,
                        "NO document-access for 'record'!");
                    throw new DmsDataAccessException("NO document-access for 'record'!");
                }
            }

            return records;
        }

        /// <summary>
        /// Reads single record according to filter.
        /// </summary>
        /// <param name="filterExpressions">
        /// The filter.
        /// </param>
        /// <returns>
        /// record T:{IDmsDocument} mapping to filter, or <see langword="null" />
        /// if no record returned.
        /// </returns>
        public override IDmsDocument ReadSingle(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            IDmsDocument record;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.RecordReadSingle))
            {
                var access = this.DocumentDataModelManager;
                if (access != null)
                {
                    // The manager's single result is returned as is; a null result is recorded as
                    // "<null>" and not treated as an error.
                    record = access.ReadSingle(filterExpressions);
                    recorder.RecordInformation(record != null ? "OK" : "<null>");
                }
                else
                {
                    DmsRecorder.RecordError(
                        DocumentCompositeServicesModule.RecordReadSingle,
                        "NO document-access for 'record'!");
                    throw new DmsDataAccessException("NO document-access for 'record'!");
                }
            }

            return record;
        }

        /// <summary>
        /// Updates record using the document data-model access.
        /// </summary>
        /// <param name="dto">
        /// The item to update, a <see cref="IDmsDocument" />.
        /// </param>
        public override void Update(IDmsDocument dto)
        {
            // The null check runs before the recorder scope opens, so a missing DTO is not
            // recorded in this method's scope.
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto), "NO document-DTO given!");
            }

            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.RecordUpdate))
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
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.RecordUpdate, "NO document-access for 'record'!");
                    throw new DmsDataAccessException("NO document-access for 'record'!");
                }
            }
        }

        /// <summary>
        /// Deletes record(s) according to filter.
        /// </summary>
        /// <param name="filterExpression">
        /// The filter.
        /// </param>
        /// <returns>
        /// Numer of items actually deleted, otherwise 0.
        /// </returns>
        public override int Delete(Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            // Assigned only when the manager is available; otherwise the method throws before the
            // return.
            int rs;
            using (var recorder = DmsRecorder.RecordScope(Reasons.RecordInformationDbSave, DocumentCompositeServicesModule.RecordDelete))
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
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.RecordDelete, "NO document-access for 'record'!");
                    throw new DmsDataAccessException("NO document-access for 'record'!");
                }
            }

            return rs;
        }
    }
}
