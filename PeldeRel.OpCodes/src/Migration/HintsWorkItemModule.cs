/*
 * Op codes of the migration's HintsWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 15 (HintsWorkItem), codes 1 to 6 under
    /// component 23.
    /// </summary>
    public sealed class HintsWorkItemModule : MigrationComponent
    {
        private const Module MODULE = Module.HintsWorkItem;

        public static readonly OPCode GetHints = Create(1);

        public static readonly OPCode CreateHintsWithVisibleChecks = Create(2);

        public static readonly OPCode CheckForAnwaltLicense = Create(3);

        public static readonly OPCode CheckForEmaVersionInspection = Create(4);

        public static readonly OPCode CheckForMittelstand = Create(5);

        public static readonly OPCode CheckForBoOrMittelstand = Create(6);

        /// <summary>
        /// Create(5) yields OPCode(DOMAIN, (int)APPLICATION, 23, 15, 5, 0) for CheckForMittelstand;
        /// CheckForBoOrMittelstand follows with 6.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
