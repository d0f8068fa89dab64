/*
 * Op codes of the migration's ExportDocuments program, module PeldeRel (its document loop; in the namespace the
 * program names).
 */
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Base.Interface.OpCodes.Migration.ExportDocuments
{
    public sealed class PeldeRelModule : MigrationComponent
    {
        private const Module MODULE = Module.PeldeRel;

        public static readonly OPCode ProcessXmlInputFileDocument = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
