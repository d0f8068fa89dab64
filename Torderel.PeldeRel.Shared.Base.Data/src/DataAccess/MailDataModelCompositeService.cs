/*
 * Serves IDmsDocument reads, single reads, updates and deletes for the mail document context by
 * forwarding each call to the document manager exposed by the base class, which is built with the
 * code I_EMAIL. Every method follows the same path: open a recorder scope, take the manager once
 * into a local, call the matching manager method and log the outcome. When the base exposes no
 * manager, the method records an error and throws DmsDataAccessException. A missing backend
 * therefore shows up as an exception rather than as a null or zero result.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.DataManager;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
    /// <summary>
    /// DMS-composite service for plugin-backend in ViewDocbox-application.
    /// </summary>
    [DmsService(typeof(Interfaces.DomainModel.IDmsDocument), Argument = "IDmsDocument_CompositeService_CtxtDocument_I_EMAIL")]
    public sealed class MailDataModelCompositeService : DocumentDataModelCompositeService
    {
        /// <summary>
        /// ctor
        /// </summary>
        public MailDataModelCompositeService() : base("I_EMAIL")
        {
        }

        /// <see cref="BaseDataModelManager{T}.Read( Expression{ Func{T,bool}}[])" />
        public override IEnumerable<IDmsDocument> Read(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.MailRead))
            {
                // The property is read once into a local so the null test and the call below use
                // the same manager instance.
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    var result = manager.Read(filterExpressions);
                    // A null result from the manager is logged as <null> and still returned to the
                    // caller unchanged.
                    scope.RecordInformation(result != null ? "OK" : "<null>");
                    return result;
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.MailRead, "NO document-access for 'mail'!");
                    throw new DmsDataAccessException("NO document-access for 'mail'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.ReadSingle(Expression{Func{T,bool}}[])" />
        public override IDmsDocument ReadSingle(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.MailReadSingle))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // The manager's single result, null or not, is logged and passed straight
                    // through.
                    var result = manager.ReadSingle(filterExpressions);
                    scope.RecordInformation(result != null ? "OK" : "<null>");
                    return result;
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.MailReadSingle, "NO document-access for 'mail'!");
                    throw new DmsDataAccessException("NO document-access for 'mail'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.Update" />
        public override void Update(IDmsDocument dto)
        {
            // The null check runs before the recorder scope opens, so a null DTO fails with
            // ArgumentNullException and no scope or error is recorded.
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto), "NO document-DTO given!");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.MailUpdate))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // Success is logged only after this call returns without throwing, since
                    // Update gives back no value to inspect.
                    manager.Update(dto);
                    scope.RecordInformation("Update done");
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.MailUpdate, "NO document-access for 'mail'!");
                    throw new DmsDataAccessException("NO document-access for 'mail'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.Delete(Expression{Func{ T,bool}})" />
        public override int Delete(Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.MailDelete))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // The count comes back unchanged from the manager; it is logged in the scope
                    // before being returned.
                    var affected = manager.Delete(filterExpression);
                    scope.RecordInformation($"Rows affected by delete: {affected}");
                    return affected;
                }
                else
                {
                    // The error is recorded under the delete operation code before the throw, so
                    // the failure reaches the log even if a caller swallows the exception.
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.MailDelete, "NO document-access for 'mail'!");
                    throw new DmsDataAccessException("NO document-access for 'mail'!");
                }
            }
        }

    }
}
