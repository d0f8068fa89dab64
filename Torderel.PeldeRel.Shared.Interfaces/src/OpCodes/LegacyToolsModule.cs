/*
 * Trace codes of the LegacyTools module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public class LegacyToolsModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Builds each code of this class from the shared domain, application and component
            /// values plus Module.LegacyTools, so only the int argument tells two operations of
            /// this module apart. Tags default to OPCodeTags.None, and no field here passes any.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyTools, code, tags);
            }

            /// <summary>
            /// Codes run from 1 to 8 in field order. A new operation takes 9, so every existing
            /// field keeps its value.
            /// </summary>
            public static readonly OPCode CToolsConstructor = Create(1);

            public static readonly OPCode GetMasksUsingMacros = Create(2);

            public static readonly OPCode ExistsModule = Create(3);

            public static readonly OPCode ExistsMask = Create(4);

            public static readonly OPCode GetFileTimeModule = Create(5);

            public static readonly OPCode GetGUID = Create(6);

            public static readonly OPCode MidEx = Create(7);

            public static readonly OPCode ShellSync = Create(8);
        }
    }
}
