/*
 * Defines the trace codes DeleteFiles and DeleteFile for the prefix file remover module. Both come
 * from the private Create helper, once, during type initialization.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Prefix File Remover module.
    /// </summary>
    public sealed class PrefixFileRemoverModule : ViewerComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.PrefixFileRemover;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Every argument except code and tags is fixed here, so DeleteFiles and DeleteFile
            // differ only in code, 1 versus 2. Neither field passes tags, so both carry
            // OPCodeTags.None.
            return new OPCode(OPDomain.Software, 39, 1, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode DeleteFiles = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode DeleteFile = Create(2);
    }
}
