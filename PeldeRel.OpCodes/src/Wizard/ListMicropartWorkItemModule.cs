/*
 * Op codes of the migration wizards' ListMicropartWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ListMicropartWorkItemModule : WizardComponent
    {
        /// <summary>
        /// Module value 5 in WizardComponent's enum, so each OPCode here carries component 24 and
        /// module 5.
        /// </summary>
        private const Module MODULE = Module.ListMicropartWorkItem;

        /// <summary>
        /// Names are sorted alphabetically and numbered 1 to 14 in that order; the next free code
        /// is 15.
        /// </summary>
        public static readonly OPCode AddAction = Create(1);

        public static readonly OPCode CallOnSelectedActionChanged = Create(2);

        public static readonly OPCode CreateActionContext = Create(3);

        public static readonly OPCode ExecuteAction = Create(4);

        public static readonly OPCode OnActivated = Create(5);

        public static readonly OPCode OnDeactivated = Create(6);

        public static readonly OPCode OnDisposed = Create(7);

        /// <summary>
        /// OnSmartPartClosed = Create(8) gives new OPCode(DOMAIN, (int)APPLICATION, 24, 5, 8, 0).
        /// </summary>
        public static readonly OPCode OnSmartPartClosed = Create(8);

        public static readonly OPCode PerformActionOnSelectedEntries = Create(9);

        public static readonly OPCode SetConfiguration = Create(10);

        public static readonly OPCode SetDataEntries = Create(11);

        public static readonly OPCode ShowDialog = Create(12);

        public static readonly OPCode UpdateSelectedAction = Create(13);

        public static readonly OPCode UpdateSelectedEntries = Create(14);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // COMPONENT is a long constant and is passed as it is, while MODULE, an enum value, is
            // cast to int.
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
