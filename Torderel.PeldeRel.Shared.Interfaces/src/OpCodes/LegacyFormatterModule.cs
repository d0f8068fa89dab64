/*
 * Trace codes of the LegacyFormatter module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class LegacyFormatterModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyFormatter, code, tags);
            }

            public static readonly OPCode CFormatterConstructor = Create(1);

            public static readonly OPCode m_objBasicTools = Create(2);

            public static readonly OPCode Missing = Create(3);

            public static readonly OPCode FormatValue = Create(4);

            public static readonly OPCode CheckFORMATREGEL = Create(5);
        }
    }
}
