/*
 * Trace codes of the LegacyVbaCollection module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class LegacyVbaCollectionModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Same scheme as the other module classes, with Module.LegacyVbaCollection as the
            /// module part, so code 1 here differs from code 1 of another module only in that part.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyVbaCollection, code, tags);
            }

            /// <summary>
            /// Numbers 1 to 6 are unique within this module. Each field is built once, when the
            /// class is first initialized, and cannot be reassigned.
            /// </summary>
            public static readonly OPCode CollectionClassConstructor = Create(1);

            public static readonly OPCode Item = Create(2);

            public static readonly OPCode Add = Create(3);

            public static readonly OPCode Count = Create(4);

            public static readonly OPCode Remove = Create(5);

            public static readonly OPCode GetEnumerator = Create(6);
        }
    }
}
