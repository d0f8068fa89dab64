/*
 * Trace codes of the ProtocolComponent module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class ProtocolComponentModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Builds codes from the shared domain, application and component,
            /// Module.ProtocolComponent and the number passed in, with no tags unless they are
            /// given.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.ProtocolComponent, code, tags);
            }

            /// <summary>
            /// ConfigureProtocol and GetProtocolStoreInformation share their names with
            /// IDmsProtocolComponent members, and Dispose shares its name with that interface's
            /// IDisposable base. The codes run from 1 to 5.
            /// </summary>
            public static readonly OPCode ConfigureProtocol = Create(1);

            public static readonly OPCode GetProtocolStoreInformation = Create(2);

            public static readonly OPCode InititializeProtocolListener = Create(3);

            public static readonly OPCode GetComponentIdForProtocol = Create(4);

            public static readonly OPCode Dispose = Create(5);
        }
    }
}
