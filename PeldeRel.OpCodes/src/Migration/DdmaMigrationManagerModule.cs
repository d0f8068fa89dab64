/*
 * Op codes of the migration's DdmaMigrationManager module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 8 (DdmaMigrationManager), codes 1 to 6 under
    /// component 23.
    /// </summary>
    public sealed class DdmaMigrationManagerModule : MigrationComponent
    {
        private const Module MODULE = Module.DdmaMigrationManager;

        public static readonly OPCode ExecutePlugIns = Create(1);

        public static readonly OPCode GetDdmaMigrationPlugIns = Create(2);

        public static readonly OPCode ExecutePlugIn = Create(3);

        /// <summary>
        /// ExecutePlugIn2 has its own code 4, so it yields a value distinct from ExecutePlugIn (3)
        /// even though the two share a name stem.
        /// </summary>
        public static readonly OPCode ExecutePlugIn2 = Create(4);

        public static readonly OPCode CreateDdmaMigrationPlugInInstance = Create(5);

        public static readonly OPCode MigrateDdmaSettings = Create(6);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
