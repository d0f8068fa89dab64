/*
 * Trace codes of the TextFileListener module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class TextFileListenerModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.TextFileListener, code, tags);
            }

            public static readonly OPCode InitializeListener = Create(1);

            public static readonly OPCode CreateTextFileStream = Create(2);

            public static readonly OPCode MakeFileNameFromAppData = Create(3);
        }
    }
}
