/*
 * Declares codes 1 and 2 for module 20 of the services component. Create adds domain, application
 * 39 and component, so callers only refer to these two fields.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class AsposeExcelConverterAdapterModule : ServiceComponent
    {
        private const Module MODULE = Module.AsposeExcelConverterAdapter;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Both fields use the default tag None, so this module never passes Create a tags
        /// argument.
        /// </summary>
        public static readonly OPCode SaveToTiffFile = Create(1);
        public static readonly OPCode SaveToPdfFile = Create(2);
    }
}
