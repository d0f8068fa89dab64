/*
 * Declares two codes for the viewer component's Page module: SetImages is 1 and AnnotationsSet is
 * 2. Both are built by the same private Create pattern used in every other module class.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class PageBaseModule : ViewerComponent
    {
        private const Module MODULE = Module.Page;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode SetImages = Create(1);
        public static readonly OPCode AnnotationsSet = Create(2);
    }
}
