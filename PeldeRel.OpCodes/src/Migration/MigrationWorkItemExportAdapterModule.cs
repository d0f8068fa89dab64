/*
 * Op codes of the migration's MigrationWorkItemExportAdapter module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class MigrationWorkItemExportAdapterModule : MigrationComponent
    {
        /// <summary>
        /// Every OPCode created in this class carries this value, cast to int, as its fourth
        /// argument, so it is what keeps these two fields apart from fields with the same code in
        /// other modules.
        /// </summary>
        private const Module MODULE = Module.MigrationWorkItemExportAdapter;

        /// <summary>
        /// Codes run 1 and 2 in declaration order; a new field takes 3, because changing an
        /// existing number changes the OPCode that field returns.
        /// </summary>
        public static readonly OPCode AddErrorLogEntries = Create(1);

        public static readonly OPCode CreateXmlDocument = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
