/*
 * Op codes of the migration's ExportSettingsManager module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 28 (ExportSettingsManager), codes 1 to 8
    /// without gaps under component 23.
    /// </summary>
    public sealed class ExportSettingsManagerModule : MigrationComponent
    {
        private const Module MODULE = Module.ExportSettingsManager;

        public static readonly OPCode GetServiceMode = Create(1);

        /// <summary>
        /// SaveServiceMode here is code 2 of module 28, while
        /// MigrationWorkItemAdapterModule.SaveServiceMode is code 24 of module 22, so the two
        /// values differ in both numbers.
        /// </summary>
        public static readonly OPCode SaveServiceMode = Create(2);

        public static readonly OPCode GetExportPath = Create(3);

        public static readonly OPCode GetImportPath = Create(4);

        public static readonly OPCode IsEloExport = Create(5);

        public static readonly OPCode IsExportPathDefined = Create(6);

        public static readonly OPCode GetDefinedExportPath = Create(7);

        public static readonly OPCode OnConfigurationContextAdded = Create(8);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
