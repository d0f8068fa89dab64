/*
 * Trace codes of the ClientPersistenceService module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Business.OpCodes
{
    public sealed class ClientPersistenceServiceModule : SharedLayerBusinessComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)(Module.ClientPersistenceService), code, tags);
        }

        public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);

        public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);
    }
}
