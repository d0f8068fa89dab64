/*
 * Defines client-side Start (1) and Kill (2) codes. This class derives from ViewerComponent and
 * passes Component.Client (1), while its factory's module class uses Services.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class SynchronizedProcessAdapterModule : ViewerComponent
    {
        private const Module MODULE = Module.SynchronizedProcessAdapter;

        public static readonly OPCode Start = Create(1);

        public static readonly OPCode Kill = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
