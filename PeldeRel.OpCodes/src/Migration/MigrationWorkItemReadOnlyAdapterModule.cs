/*
 * Op codes of the migration's MigrationWorkItemReadOnlyAdapter module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class MigrationWorkItemReadOnlyAdapterModule : MigrationComponent
    {
        /// <summary>
        /// Each OPCode below gets this module value as its fourth argument; the field name plays no
        /// part in the OPCode.
        /// </summary>
        private const Module MODULE = Module.MigrationWorkItemReadOnlyAdapter;

        /// <summary>
        /// Codes run 1 to 5 in declaration order with no gaps; a new field takes 6, since
        /// renumbering would change OPCodes that existing fields already yield.
        /// </summary>
        public static readonly OPCode Init = Create(1);

        public static readonly OPCode Update = Create(2);

        public static readonly OPCode GetEstimatedTimeForDocumentCount = Create(3);

        public static readonly OPCode ReadSchedulerSettings = Create(4);

        public static readonly OPCode InitMigrationLogger = Create(5);

        /// <summary>
        /// Create only combines constants with its arguments and keeps no state, so the order in
        /// which the static fields are initialised does not affect their values.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
