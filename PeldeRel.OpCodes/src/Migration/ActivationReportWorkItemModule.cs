/*
 * Op codes of the migration's ActivationReportWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of op-code values for module 16 (ActivationReportWorkItem) of component 23; it
    /// has no instance members, so callers only read its static fields.
    /// </summary>
    public sealed class ActivationReportWorkItemModule : MigrationComponent
    {
        private const Module MODULE = Module.ActivationReportWorkItem;

        public static readonly OPCode GetActivationReportFromDb = Create(1);

        public static readonly OPCode SetActivationConfirmation = Create(2);

        public static readonly OPCode SetActivationState = Create(3);

        public static readonly OPCode UpdateActivatedMachines = Create(4);

        public static readonly OPCode SetDdmaMigrationResults = Create(5);

        public static readonly OPCode SetCheckMigrationReport = Create(6);

        public static readonly OPCode GetActivationState = Create(7);

        public static readonly OPCode SaveActivationReportToDb = Create(8);

        /// <summary>
        /// Fills in the four fixed coordinates from constants, so Create(7) yields OPCode(DOMAIN,
        /// (int)APPLICATION, 23, 16, 7, 0); tags default to the enum's zero value.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
