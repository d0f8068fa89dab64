/*
 * Declares the XML converter module's trace codes ConvertToPdf and ConvertToImage. Each is created
 * once at type initialization by the private Create helper, using this class's module value.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Xml Converter module.
    /// </summary>
    public sealed class XmlConverterModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.XmlConverter;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Worked example: ConvertToImage is Create(2), which gives OPCode(OPDomain.Software,
            // 39, 2, (int) Module.XmlConverter, 2, OPCodeTags.None). The third argument, 2, is
            // shared by every ServiceComponent class here.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToPdf = Create(1);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToImage = Create(2);
    }
}
