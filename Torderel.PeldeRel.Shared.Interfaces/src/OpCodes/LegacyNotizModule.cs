/*
 * Trace codes of the LegacyNotiz module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Holds the trace codes of the LegacyNotiz module, numbered 1 to 12. Create makes each one
        /// once from the shared prefix values, Module.LegacyNotiz and the number.
        /// </summary>
        public class LegacyNotizModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// The optional tags argument stays OPCodeTags.None for each field here.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyNotiz, code, tags);
            }

            public static readonly OPCode CNotizConstructor = Create(1);

            public static readonly OPCode Init = Create(2);

            public static readonly OPCode ShowNotiz = Create(3);

            public static readonly OPCode CloseNotiz = Create(4);

            public static readonly OPCode SetNotizText = Create(5);

            public static readonly OPCode GetNotizText = Create(6);

            public static readonly OPCode SetTitle = Create(7);

            public static readonly OPCode GetResult = Create(8);

            public static readonly OPCode SetDokNr = Create(9);

            public static readonly OPCode SetBetreff = Create(10);

            public static readonly OPCode NoteText = Create(11);

            /// <summary>
            /// Dispose takes 12, the highest number, so a new code would take 13. Init is 2 here
            /// but 5 in LegacyInfrastructureModule and 41 in LegacySqlModule.
            /// </summary>
            public static readonly OPCode Dispose = Create(12);
        }
    }
}
