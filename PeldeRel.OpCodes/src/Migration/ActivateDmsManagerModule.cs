/*
 * Op codes of the migration's ActivateDmsManager module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Codes run from 1 to 12 without gaps in field order, so a new code appended would be 13.
    /// </summary>
    public sealed class ActivateDmsManagerModule : MigrationComponent
    {
        private const Module MODULE = Module.ActivateDmsManager;

        /// <summary>
        /// A field named Constructor that holds code 1; it is an OPCode, not a constructor.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// ActivateDmsServiceEntryPointModule has a field of the same name with code 3, and the
        /// module value keeps the two apart.
        /// </summary>
        public static readonly OPCode ActivatePeldeRelIfRequested = Create(2);

        public static readonly OPCode IsPeldeRelActivated = Create(3);

        public static readonly OPCode IsMigrationFinished = Create(4);

        public static readonly OPCode SendActivatedMessage = Create(5);

        public static readonly OPCode SetServiceStartTypeToDemand = Create(6);

        public static readonly OPCode ShutdownService = Create(7);

        public static readonly OPCode IsActivateRequested = Create(8);

        public static readonly OPCode IsActivatedInDb = Create(9);

        public static readonly OPCode Activate = Create(10);

        public static readonly OPCode UpdateActivatedStateInDbIfNeeded = Create(11);

        public static readonly OPCode ExecuteServiceManager = Create(12);

        /// <summary>
        /// Tags default to 0, and no field passes any.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
