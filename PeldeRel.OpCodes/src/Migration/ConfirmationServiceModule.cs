/*
 * Op codes of the migration's ConfirmationService module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 12 (ConfirmationService), codes 1 to 5 under
    /// component 23.
    /// </summary>
    public sealed class ConfirmationServiceModule : MigrationComponent
    {
        private const Module MODULE = Module.ConfirmationService;

        /// <summary>
        /// Constructor takes code 1 here as it does in other modules; module 12 keeps it apart from
        /// DatabaseControllerModule.Constructor, which is code 1 of module 5.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        public static readonly OPCode SaveConfirmation = Create(2);

        public static readonly OPCode GetConfirmation = Create(3);

        public static readonly OPCode SaveConfirmationUserSpecific = Create(4);

        public static readonly OPCode GetConfirmationUserSpecific = Create(5);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
