/*
 * Trace codes of the LegacyInfrastructure module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Holds the trace codes for the LegacyInfrastructure module, numbered 1 to 13. Create
        /// builds each one once at type initialization from the shared DOMAIN, APPLICATION and
        /// COMPONENT values, the LegacyInfrastructure module value and the field's own number.
        /// </summary>
        public class LegacyInfrastructureModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Tags default to OPCodeTags.None, and every field here takes that default.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyInfrastructure, code, tags);
            }

            public static readonly OPCode ConstructorCall = Create(1);

            public static readonly OPCode ClearMask = Create(2);

            public static readonly OPCode SynchronizeMaskState = Create(3);

            public static readonly OPCode TriggerGarbageCollection = Create(4);

            public static readonly OPCode Init = Create(5);

            public static readonly OPCode SynchronizeMask = Create(6);

            public static readonly OPCode Finalizer = Create(7);

            public static readonly OPCode AsNativeInterface = Create(8);

            public static readonly OPCode SetBackingField = Create(9);

            public static readonly OPCode FromNativeInterface = Create(10);

            public static readonly OPCode CreateVbaCollection = Create(11);

            public static readonly OPCode LowLevelApi = Create(12);

            /// <summary>
            /// ReleaseComProxy takes 13, the highest number, so a new code in this class would take
            /// 14. Init is 5 here, and other modules keep their own separate Init codes.
            /// </summary>
            public static readonly OPCode ReleaseComProxy = Create(13);
        }
    }
}
