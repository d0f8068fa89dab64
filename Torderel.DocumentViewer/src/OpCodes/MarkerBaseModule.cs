/*
 * Defines the MarkerBase module's client-side trace code, number 1, for creating an image part.
 * Create adds the domain, application, Client component and module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class MarkerBaseModule : ViewerComponent
    {
        private const Module MODULE = Module.MarkerBase;

        public static readonly OPCode CreateImagePart = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
