/*
 * Gives the PDF wrapper module three trace codes, FromFile, Convert and GetSize. Each is built
 * once at type initialization by the private Create helper with this class's module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Aspose Pdf Wrapper module.
    /// </summary>
    public sealed class AsposePdfWrapperModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.AsposePdfWrapper;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // FromFile here is code 1, and so is GdPictureImagingWrapperModule.FromFile, yet the
            // two OPCodes differ because MODULE here is AsposePdfWrapper. Code numbers repeat
            // across classes and are told apart by the module argument.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode FromFile = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Convert = Create(2);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode GetSize = Create(3);
    }
}
