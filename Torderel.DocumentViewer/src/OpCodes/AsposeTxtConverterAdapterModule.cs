/*
 * Defines the services-side trace code, number 1, for building a document from text. Create fills
 * in domain VW, the application, Component.Services and the AsposeTxtConverterAdapter module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AsposeTxtConverterAdapterModule : ServiceComponent
    {
        private new const Module MODULE = Module.AsposeTxtConverterAdapter;

        public static readonly OPCode BuildDocumentFromText = Create(1);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
