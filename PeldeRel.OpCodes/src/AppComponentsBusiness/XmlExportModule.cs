/*
 * Op codes of the migration's XmlExport module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes.AppComponentsBusiness
{
    public sealed class XmlExportModule : MigrationComponent
    {
        private const Module MODULE = Module.XmlExport;

        public static readonly OPCode ExportMetaData = Create(1);

        /// <summary>
        /// Differs from MigrationWorkItemModule.ExportDocuments (26) and
        /// MigrationWorkItemModule1.ExportDocuments (13) by its module, not only by its number.
        /// </summary>
        public static readonly OPCode ExportDocuments = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
