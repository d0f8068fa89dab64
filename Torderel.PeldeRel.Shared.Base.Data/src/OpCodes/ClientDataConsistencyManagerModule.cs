/*
 * Supplies the trace codes for the client consistency component, numbered 1 to 5: refreshing
 * company and structure relations, a code number 3, updating all client GUIDs, and saving clients.
 * Create builds every code with the fixed leading values 9, 9 and 29.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    public sealed class ClientDataConsistencyManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.ClientDataConsistencyManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Only code varies, and tags keeps its default of 0.
            return new OPCode(OPDomain.Shared, 9, 9, 29, code, tags);
        }

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu Firma und Firmenstruktur anhand der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu Firma und Firmenstruktur anhand der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);

        public static readonly OPCode DataModelConnectionManager = Create(3);

        /// <summary>
        /// Numbers 4 and 5 follow straight on from the three codes shared in name with the order
        /// module.
        /// </summary>
        public static readonly OPCode UpdateAllClientGuids = Create(4);

        public static readonly OPCode SaveClients = Create(5);
    }
}
