/*
 * Supplies the text converter module's single trace code, ConvertToImage, created once at type
 * initialization through the private Create helper.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Txt Converter module.
    /// </summary>
    public sealed class TxtConverterModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.TxtConverter;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // TxtConverterModule.ConvertToImage and XmlConverterModule.ConvertToImage share a name
            // but not their arguments. This one is module TxtConverter with code 1; the other is
            // module XmlConverter with code 2.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToImage = Create(1);
    }
}
