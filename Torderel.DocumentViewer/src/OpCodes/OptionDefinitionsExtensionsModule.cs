/*
 * Gives the option definitions extensions module two trace codes, ReadOptions and SetValue. Each
 * is built once during type initialization by the private Create helper, which adds the fixed
 * domain, the fixed values and this class's module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Option Definitions Extensions module.
    /// </summary>
    public sealed class OptionDefinitionsExtensionsModule : ViewerComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.OptionDefinitionsExtensions;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Codes are numbered from 1 in declaration order, so ReadOptions gets 1 and SetValue
            // gets 2. A new operation should take 3, because reusing a number gives two fields
            // identical OPCode arguments.
            return new OPCode(OPDomain.Software, 39, 1, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode ReadOptions = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SetValue = Create(2);
    }
}
