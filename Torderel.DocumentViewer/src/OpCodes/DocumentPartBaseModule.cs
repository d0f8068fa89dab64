/*
 * Declares six operation codes, numbered 1 to 6, for the viewer component's DocumentPart module.
 * The class name differs from the enum member, and the enum member is the value the emitted code
 * carries.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class DocumentPartBaseModule : ViewerComponent
    {
        private const Module MODULE = Module.DocumentPart;

        /// <summary>
        /// Create is private, so codes can only be created inside this class, and they always carry
        /// this module's number.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode SetPageAnnotations = Create(1);
        public static readonly OPCode PagesSetter = Create(2);
        public static readonly OPCode DisposeUnmanagedResources = Create(3);
        public static readonly OPCode LoggingCodeForTfsid535011 = Create(4);
        public static readonly OPCode GetOptionalConvertedTempFilePath = Create(5);
        public static readonly OPCode Realize = Create(6);
    }
}
