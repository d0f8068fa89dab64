/*
 * Op codes of the migration's MessagingObserver module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 4 (MessagingObserver), codes 1 to 7 under
    /// component 23.
    /// </summary>
    public sealed class MessagingObserverModule : MigrationComponent
    {
        private const Module MODULE = Module.MessagingObserver;

        public static readonly OPCode Constructor = Create(1);

        public static readonly OPCode SubscribeToMessages = Create(2);

        public static readonly OPCode UnsubscribeFromMessages = Create(3);

        public static readonly OPCode FireActivateMessageReceived = Create(4);

        /// <summary>
        /// OnNext (5) and OnError (6) share names with ActivationWorkItemModule's codes 11 and 12,
        /// but module 4 against 17 keeps the values apart.
        /// </summary>
        public static readonly OPCode OnNext = Create(5);

        public static readonly OPCode OnError = Create(6);

        public static readonly OPCode Dispose = Create(7);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
