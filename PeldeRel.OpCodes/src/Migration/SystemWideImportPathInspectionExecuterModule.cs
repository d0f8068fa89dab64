/*
 * Op codes of the migration's SystemWideImportPathInspectionExecuter module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class SystemWideImportPathInspectionExecuterModule : MigrationComponent
    {
        private const Module MODULE = Module.SystemWideImportPathInspectionExecuter;

        /// <summary>
        /// ShouldBeExecuted = Create(1) expands to new OPCode(DOMAIN, (int)APPLICATION, COMPONENT,
        /// (int)Module.SystemWideImportPathInspectionExecuter, 1, 0).
        /// </summary>
        public static readonly OPCode ShouldBeExecuted = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
