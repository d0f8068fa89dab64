/*
 * Supplies the one trace code, Generate, for the directory file path generator module. It is built
 * once, during type initialization, by the private Create helper.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Directory Filepath Generator module.
    /// </summary>
    public sealed class DirectoryFilepathGeneratorModule : ViewerComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.DirectoryFilepathGenerator;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // MODULE is a compile-time constant, so this call needs no other static field set
            // first; Generate becomes module DirectoryFilepathGenerator, code 1, with
            // OPCodeTags.None.
            return new OPCode(OPDomain.Software, 39, 1, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Generate = Create(1);
    }
}
