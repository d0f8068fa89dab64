/*
 * Op codes of the migration's InitializationWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the three op-code values, codes 1 to 3, of module 18
    /// (InitializationWorkItem) under component 23.
    /// </summary>
    public sealed class InitializationWorkItemModule : MigrationComponent
    {
        private const Module MODULE = Module.InitializationWorkItem;

        public static readonly OPCode Init = Create(1);

        public static readonly OPCode CreateMigrationWorkItemAdapter = Create(2);

        public static readonly OPCode OnMigrationStepFinished = Create(3);

        /// <summary>
        /// Create(1) gives OPCode(DOMAIN, (int)APPLICATION, 23, 18, 1, 0) for Init.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
