/*
 * Holds the converter service module's three trace codes, ConvertToImage, ConvertToImageNoScale
 * and ConvertToJpeg. Each is made once during type initialization by the private Create helper
 * with this class's module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Converter Service module.
    /// </summary>
    public sealed class ConverterServiceModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.ConverterService;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Codes go 1 to 3 in declaration order, and the third argument is 2, as in every
            // ServiceComponent class here. ConvertToJpeg, for example, becomes
            // OPCode(OPDomain.Software, 39, 2, (int) Module.ConverterService, 3, OPCodeTags.None).
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToImage = Create(1);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToImageNoScale = Create(2);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToJpeg = Create(3);
    }
}
