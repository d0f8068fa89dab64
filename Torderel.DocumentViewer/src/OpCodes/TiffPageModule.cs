/*
 * Declares the codes for module 12 of the services component, which is separate from the
 * document-level module 11. Numbering starts again at 1 and runs through ApplyOptimizations,
 * CorrectStrangeDpiValues and Scale.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class TiffPageModule : ServiceComponent
    {
        private const Module MODULE = Module.TiffPage;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode ApplyOptimizations = Create(1);
        public static readonly OPCode CorrectStrangeDpiValues = Create(2);
        public static readonly OPCode Scale = Create(3);
    }
}
