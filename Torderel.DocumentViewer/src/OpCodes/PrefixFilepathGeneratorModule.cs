/*
 * Defines the client-side Generate code, number 1. Create supplies the domain, application,
 * Component.Client (1) and the PrefixFilepathGenerator module around that number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class PrefixFilepathGeneratorModule : ViewerComponent
    {
        private const Module MODULE = Module.PrefixFilepathGenerator;

        public static readonly OPCode Generate = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
