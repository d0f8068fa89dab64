/*
 * Declares the operation codes for module 9 of the services component. Each one is created once
 * when the type is initialized and is then shared as a static readonly value.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class OfficeConverterModule : ServiceComponent
    {
        private const Module MODULE = Module.OfficeConverter;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// This name also appears in other module classes, but with module 9 its identifying
        /// arguments stay distinct.
        /// </summary>
        public static readonly OPCode ConvertToImage = Create(1);
        public static readonly OPCode GetConvertedTiffFile = Create(2);
    }
}
