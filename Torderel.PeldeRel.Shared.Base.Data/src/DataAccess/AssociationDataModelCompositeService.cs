/*
 * Routes IDmsDocument operations for the document context registered under I_KAMMER to the
 * document manager provided by the base class, which receives that code in its constructor. Read,
 * ReadSingle, Update and Delete each open a recorder scope with an association operation code,
 * fetch the manager once, delegate to it and log what came back. If no manager is available, the
 * method records an error naming 'association' and throws DmsDataAccessException. Update also
 * rejects a null DTO before any of this happens.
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
    [DmsService(typeof(Interfaces.DomainModel.IDmsDocument), Argument = "IDmsDocument_CompositeService_CtxtDocument_I_KAMMER")]
    public sealed class AssociationDataModelCompositeService : DocumentDataModelCompositeService
    {
        /// <summary>
        /// ctor
        /// </summary>
        public AssociationDataModelCompositeService() : base("I_KAMMER")
        {
        }

        /// <see cref="BaseDataModelManager{T}.Read( Expression{ Func{T,bool}}[])" />
        public override IEnumerable<IDmsDocument> Read(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.AssociationRead))
            {
                // Taken into a local once, so the check and the call cannot see two different
                // values of the base property.
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // The params filters pass through unchanged; a null result is logged as <null>
                    // but returned like any other.
                    var result = manager.Read(filterExpressions);
                    scope.RecordInformation(result != null ? "OK" : "<null>");
                    return result;
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.AssociationRead, "NO document-access for 'association'!");
                    throw new DmsDataAccessException("NO document-access for 'association'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.ReadSingle(Expression{Func{T,bool}}[])" />
        public override IDmsDocument ReadSingle(params Expression<Func<IDmsDocument, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.AssociationReadSingle))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // The manager's ReadSingle decides how the filters select one document; this
                    // method only logs whether something came back.
                    var result = manager.ReadSingle(filterExpressions);
                    scope.RecordInformation(result != null ? "OK" : "<null>");
                    return result;
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.AssociationReadSingle, "NO document-access for 'association'!");
                    throw new DmsDataAccessException("NO document-access for 'association'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.Update" />
        public override void Update(IDmsDocument dto)
        {
            // Checked before the scope opens, so a null DTO produces ArgumentNullException with no
            // recorder entry.
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto), "NO document-DTO given!");
            }

            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.AssociationUpdate))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // Update returns nothing, so success is logged only after the manager call
                    // returns without throwing.
                    manager.Update(dto);
                    scope.RecordInformation("Update done");
                }
                else
                {
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.AssociationUpdate, "NO document-access for 'association'!");
                    throw new DmsDataAccessException("NO document-access for 'association'!");
                }
            }
        }

        /// <see cref="BaseDataModelManager{T}.Delete(Expression{Func{ T,bool}})" />
        public override int Delete(Expression<Func<IDmsDocument, bool>> filterExpression)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocumentCompositeServicesModule.AssociationDelete))
            {
                var manager = DocumentDataModelManager;
                if (manager != null)
                {
                    // The filter is forwarded as given, null included; the affected-row count is
                    // logged and returned.
                    var affected = manager.Delete(filterExpression);
                    scope.RecordInformation($"Rows affected by delete: {affected}");
                    return affected;
                }
                else
                {
                    // Recorded under the delete operation code first, so the missing backend is
                    // logged even if the exception is caught higher up.
                    DmsRecorder.RecordError(DocumentCompositeServicesModule.AssociationDelete, "NO document-access for 'association'!");
                    throw new DmsDataAccessException("NO document-access for 'association'!");
                }
            }
        }
    }
}
