/*
 * Op codes of the migration's ResetMigrationWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ResetMigrationWorkItemModule : MigrationComponent
    {
        private const Module MODULE = Module.ResetMigrationWorkItem;

        /// <summary>
        /// ResetFileSystem is 1 and ResetDatabase 2 under the same module value, so only the fifth
        /// OPCode argument separates them.
        /// </summary>
        public static readonly OPCode ResetFileSystem = Create(1);

        public static readonly OPCode ResetDatabase = Create(2);

        /// <summary>
        /// Neither field passes tags, so both OPCodes get the default 0.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
