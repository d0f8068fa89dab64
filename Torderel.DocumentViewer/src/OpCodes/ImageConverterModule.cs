/*
 * Declares the operation codes for module 8 of the services component. ConvertToImage is code 1
 * here but code 2 of module 7 in the engine class, so the module number is what separates events
 * with the same name.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ImageConverterModule : ServiceComponent
    {
        private const Module MODULE = Module.ImageConverter;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode ConvertToImage = Create(1);
        public static readonly OPCode XInvoiceToHtmlSupported = Create(2);
        public static readonly OPCode ConvertXmlInvoiceToHtml = Create(3);
    }
}
