/*
 * Defines the Read and TryRead trace codes for the converter service's app settings module. Both
 * are made once during type initialization by the private Create helper, which fixes every OPCode
 * argument except the per-operation number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Converter Services App Settings module.
    /// </summary>
    public sealed class ConverterServicesAppSettingsModule : ServiceComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.ConverterServiceAppSettings;

        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // MODULE uses the enum member ConverterServiceAppSettings as it stands. Read becomes
            // code 1 and TryRead code 2, each with OPCodeTags.None, since neither passes tags.
            return new OPCode(OPDomain.Software, 39, 2, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Read = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode TryRead = Create(2);
    }
}
