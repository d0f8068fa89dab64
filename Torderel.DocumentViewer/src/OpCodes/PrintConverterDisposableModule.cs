/*
 * Holds the one trace code, ConvertToBitmap, for the print converter disposable module, built once
 * during type initialization by the private Create helper.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Print Converter Disposable module.
    /// </summary>
    public sealed class PrintConverterDisposableModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.PrintConverterDisposable;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Because MODULE is a compile-time constant, Create can run inside a static field
            // initializer without depending on initialization order. ConvertToBitmap is code 1
            // with no tags.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ConvertToBitmap = Create(1);
    }
}
