/*
 * Provides the HtmlToPdf and SaveToPdfFile trace codes for the HTML-to-PDF wrapper module, created
 * once during type initialization through the private Create helper.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Evo Html To Pdf Wrapper module.
    /// </summary>
    public sealed class EvoHtmlToPdfWrapperModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.EvoHtmlToPdfWrapper;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // HtmlToPdf becomes OPCode(OPDomain.Software, 39, 2, (int) Module.EvoHtmlToPdfWrapper,
            // 1, OPCodeTags.None), and SaveToPdfFile is the same with code 2. Only the code
            // argument separates operations within one class.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode HtmlToPdf = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveToPdfFile = Create(2);
    }
}
