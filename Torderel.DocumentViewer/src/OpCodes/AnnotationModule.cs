/*
 * Declares a single operation code, number 1, for the viewer component's Haftnotizen module. Any
 * further codes would continue from 2.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AnnotationModule : ViewerComponent
    {
        private const Module MODULE = Module.Haftnotizen;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode AddAnnotationBehavior = Create(1);
    }
}
