/*
 * Op codes of the migration's ActivationWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 17 (ActivationWorkItem) under component 23;
    /// its codes run without gaps from 1 to 19, so the next one added takes 20.
    /// </summary>
    public sealed class ActivationWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// A const, so its value is fixed at compile time and the static field initializers that
        /// call Create can use it whatever their textual order.
        /// </summary>
        private const Module MODULE = Module.ActivationWorkItem;

        public static readonly OPCode OnBuiltUp = Create(1);

        public static readonly OPCode OnDisposed = Create(2);

        public static readonly OPCode ActivateDms = Create(3);

        public static readonly OPCode DeactivateDmsClassic = Create(4);

        public static readonly OPCode GetActiveDmsClassicUsers = Create(5);

        public static readonly OPCode MigrateDddmaSettings = Create(6);

        public static readonly OPCode CleanImportPath = Create(7);

        public static readonly OPCode WriteMachinesToActivateToDb = Create(8);

        public static readonly OPCode ChangeActivateRequested = Create(9);

        /// <summary>
        /// OnTimerEnd, OnNext and OnError sit at 10 to 12; the module number tells them apart from
        /// MessagingObserverModule, whose OnNext and OnError carry codes 5 and 6 under module 4.
        /// </summary>
        public static readonly OPCode OnTimerEnd = Create(10);

        public static readonly OPCode OnNext = Create(11);

        public static readonly OPCode OnError = Create(12);

        public static readonly OPCode RecordRttForActiveDataPathSize = Create(13);

        public static readonly OPCode RecordRttMigrationValidation = Create(14);

        public static readonly OPCode GetEstimatedDataPathSize = Create(15);

        public static readonly OPCode DoPeldeRelActivationMigrationActions = Create(16);

        public static readonly OPCode DoPeldeRelActivationExportActions = Create(17);

        public static readonly OPCode RestoreLogFiles = Create(18);

        public static readonly OPCode RestoreMigrationSettings = Create(19);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
