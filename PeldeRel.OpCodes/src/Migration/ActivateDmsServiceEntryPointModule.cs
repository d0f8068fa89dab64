/*
 * Op codes of the migration's ActivateDmsServiceEntryPoint module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActivateDmsServiceEntryPointModule : MigrationComponent
    {
        /// <summary>
        /// This class has its own Module value, so codes 1 to 4 here do not collide with
        /// ActivateDmsManagerModule's 1 to 12.
        /// </summary>
        private const Module MODULE = Module.ActivateDmsServiceEntryPoint;

        public static readonly OPCode Connect = Create(1);

        public static readonly OPCode Disconnect = Create(2);

        public static readonly OPCode ActivatePeldeRelIfRequested = Create(3);

        public static readonly OPCode OnActivateMessageReceived = Create(4);

        /// <summary>
        /// Every code is built with tags 0; only the number differs.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
