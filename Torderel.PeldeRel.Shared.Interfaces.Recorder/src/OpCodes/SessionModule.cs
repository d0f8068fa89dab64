/*
 * Trace codes of the Session module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// Every field is an OPCode in module Session (25 in SharedLayerComponent.Module), numbered 1
    /// to 10. The numbers are literals, so moving a line does not change any code.
    /// </summary>
    public sealed class SessionModule : SharedLayerComponent
    {
        /// <summary>
        /// Same construction as the other shared-layer modules; only the module slot,
        /// Module.Session, differs. Tags stay None for every field here.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.Session), code, tags);
        }

        public static readonly OPCode CurrentUser = Create(1);

        public static readonly OPCode CurrentTenant = Create(2);

        public static readonly OPCode Login = Create(3);

        public static readonly OPCode Logout = Create(4);

        public static readonly OPCode LoginUserByDialog = Create(5);

        public static readonly OPCode LoginSynchronizedUser = Create(6);

        /// <summary>
        /// The global-value codes are 7 to 10 in the order create, set, get, delete. A new session
        /// code would take 11.
        /// </summary>
        public static readonly OPCode CreateGlobal = Create(7);

        public static readonly OPCode SetGlobal = Create(8);

        public static readonly OPCode GetGlobal = Create(9);

        public static readonly OPCode DeleteGlobal = Create(10);
    }
}
