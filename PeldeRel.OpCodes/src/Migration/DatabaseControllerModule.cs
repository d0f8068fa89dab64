/*
 * Op codes of the migration's DatabaseController module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 5 (DatabaseController), codes 1 to 6 under
    /// component 23.
    /// </summary>
    public sealed class DatabaseControllerModule : MigrationComponent
    {
        private const Module MODULE = Module.DatabaseController;

        public static readonly OPCode Constructor = Create(1);

        public static readonly OPCode InitializeConnection = Create(2);

        public static readonly OPCode IsActivateRequested = Create(3);

        public static readonly OPCode IsActivated = Create(4);

        public static readonly OPCode SaveResult = Create(5);

        public static readonly OPCode IsMigrationFinished = Create(6);

        /// <summary>
        /// Every value passes tags as the default 0, which C# converts implicitly to any enum type,
        /// so the OPCodeTags default needs no named member.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
