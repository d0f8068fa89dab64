/*
 * Provides the SaveSetting and LoadSetting trace codes for the settings manager module. Both are
 * created once during type initialization through the private Create helper, and each field holds
 * one shared static instance.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Settings Manager module.
    /// </summary>
    public sealed class SettingsManagerModule : ViewerComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.SettingsManager;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // The module argument is the Module enum value cast to int, here SettingsManager.
            // SaveSetting is code 1 and LoadSetting is code 2, and both keep the default
            // OPCodeTags.None.
            return new OPCode(OPDomain.Software, 39, 1, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode SaveSetting = Create(1);
        
        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode LoadSetting = Create(2);
    }
}
