/*
 * Trace codes of the OrderPersistenceService module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Business.OpCodes
{
    /// <summary>
    /// Creates the trace codes for order persistence operations. Create stamps each code with the
    /// DMS domain, the shared-layer component, the base class's COMPONENT value and the
    /// OrderPersistenceService module, with tags None unless given. Codes 1 and 2 share their names
    /// with ClientPersistenceServiceModule's codes 1 and 2 but differ by module. Codes 3 to 6 cover
    /// client and case-file relations.
    /// </summary>
    public sealed class OrderPersistenceServiceModule : SharedLayerBusinessComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.DMS, OPComponent.SharedLayer, (int)COMPONENT, (int)(Module.OrderPersistenceService), code, tags);
        }

        public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);

        public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);

        public static readonly OPCode RefreshRedundantRelationClients = Create(3);

        public static readonly OPCode RefreshRedundantRelationClient = Create(4);

        public static readonly OPCode RefreshRelationToCaseFile = Create(5);

        public static readonly OPCode RefreshRelationToCaseFiles = Create(6);
    }
}
