/*
 * Op codes of the migration's ImportExport module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes.AppComponentsBusiness
{
    public sealed class ImportExportModule : MigrationComponent
    {
        /// <summary>
        /// Every code below shares this module value. The same number or name in another module
        /// class, such as MigrationWorkItemModule1.ExportPfbSettings (16), is a different OPCode.
        /// </summary>
        private const Module MODULE = Module.ImportExport;

        public static readonly OPCode ImportGlobalImportFolderSettings = Create(1);

        public static readonly OPCode SerializeProgramIniData = Create(2);

        public static readonly OPCode ExportPfbSettings = Create(3);

        public static readonly OPCode ExportGlobalImportFolderSettings = Create(4);

        public static readonly OPCode ExportDocumentLinks = Create(5);

        public static readonly OPCode ExportArpFromDocuments = Create(6);

        public static readonly OPCode ExportBuchungsvorschlaege = Create(7);

        public static readonly OPCode ExportToXml = Create(8);

        /// <summary>
        /// No field passes tags, so every code here carries tags 0, and the number is the only
        /// argument that differs.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
