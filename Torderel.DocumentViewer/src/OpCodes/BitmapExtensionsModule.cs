/*
 * Declares operation codes for the viewer component rather than the services component. Because
 * the class derives from ViewerComponent, COMPONENT and Module resolve through that base and not
 * through ServiceComponent.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class BitmapExtensionsModule : ViewerComponent
    {
        private const Module MODULE = Module.BitmapExtensions;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode ToBytes = Create(1);
        public static readonly OPCode AddText = Create(2);
        public static readonly OPCode CloneScaled = Create(3);
    }
}
