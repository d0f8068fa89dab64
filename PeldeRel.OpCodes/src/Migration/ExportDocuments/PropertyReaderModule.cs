/*
 * Op codes of the migration's ExportDocuments program, module PropertyReader (in the namespace the program names).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes.Migration.ExportDocuments
{
    public sealed class PropertyReaderModule : MigrationComponent
    {
        private const Module MODULE = Module.PropertyReader;

        public static readonly OPCode ReadProperties = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
