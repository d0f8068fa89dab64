/*
 * Defines the ConfigurationFile module's single client-side code, number 1. Create adds domain VW,
 * the application, Component.Client and the module to form the OPCode.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ConfigurationFileModule : ViewerComponent
    {
        private const Module MODULE = Module.ConfigurationFile;

        public static readonly OPCode ConfigurationFile = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
