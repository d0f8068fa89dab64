/*
 * Lists ten trace codes for the XSL wrapper module, from Constructor through the
 * LoadXmlTransformer variants, ConvertXmlInvoiceToHtml, TryGetXsl, Transform, TryGetAttachments
 * and Dispose. Each is a static readonly OPCode built once during type initialization by the
 * private Create helper. The codes run 1 to 10 in declaration order, with no gaps or repeats.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Xsl Wrapper module.
    /// </summary>
    public sealed class XslWrapperModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.XslWrapper;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // LoadXmlTransformerByDirectorySearch, code 10, sits after Dispose, code 9, so the
            // numbers follow declaration order rather than topic. A new operation should take 11,
            // because renumbering an existing field changes the code that new traces record for
            // that operation.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Constructor = Create(1);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode LoadXmlTransformerComponent = Create(2);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FullQualifiedAssemblyPathIsConfigured = Create(3);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode LoadXmlTransformerByAssemblyPath = Create(4);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertXmlInvoiceToHtml = Create(5);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TryGetXsl = Create(6);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Transform = Create(7);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TryGetAttachments = Create(8);

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Dispose = Create(9);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode LoadXmlTransformerByDirectorySearch = Create(10);
    }
}
