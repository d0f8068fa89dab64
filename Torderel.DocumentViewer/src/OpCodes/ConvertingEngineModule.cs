/*
 * Defines the trace operation codes for the converter engine module of the services component.
 * Create builds each field once, fixing domain, application, component and module, so only the
 * per-module code number changes from field to field.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ConvertingEngineModule : ServiceComponent
    {
        private const Module MODULE = Module.ConverterEngine;

        /// <summary>
        /// Packs the identifying parts and the tags into an OPCode. For example, ConvertCompleted
        /// becomes DOMAIN, 39 for DokViewer, the Services component value, 7 for ConverterEngine,
        /// code 10 and no tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Code numbers run from 1 to 10 without gaps. A new entry takes 11, because a reused
        /// number would give two fields the same identifying arguments.
        /// </summary>
        public static readonly OPCode ConvertingEngineStarted = Create(1);
        public static readonly OPCode ConvertToImage = Create(2);
        public static readonly OPCode GetPageCount = Create(3);
        public static readonly OPCode ExtractAttachments = Create(4);
        public static readonly OPCode ConvertingEngineStopped = Create(5);
        public static readonly OPCode XInvoiceToHtmlSupported = Create(6);
        public static readonly OPCode ConvertXmlInvoiceToHtml = Create(7);
        public static readonly OPCode Start = Create(8);
        public static readonly OPCode Stop = Create(9);
        public static readonly OPCode ConvertCompleted = Create(10);
    }
}
