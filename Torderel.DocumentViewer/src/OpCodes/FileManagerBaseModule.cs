/*
 * Defines client-side codes for deleting files (1) and directories (2). Both go through Create, so
 * they share every OPCode argument except the number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class FileManagerBaseModule : ViewerComponent
    {
        private const Module MODULE = Module.FileManagerBase;

        public static readonly OPCode DeleteFiles = Create(1);

        public static readonly OPCode DeleteDirectories = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
