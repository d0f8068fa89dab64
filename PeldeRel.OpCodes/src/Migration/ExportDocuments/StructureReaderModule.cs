/*
 * Op codes of the migration's ExportDocuments program, module StructureReader (in the namespace the program imports).
 */
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Base.Interface.OpCodes.Migration.ExportDocuments
{
    /// <summary>
    /// Sealed holder of the op-code values of module 34 (StructureReader), codes 1 to 6; it lives
    /// in another namespace, and its using of PeldeRel.OpCodes is what brings MigrationComponent
    /// into scope.
    /// </summary>
    public sealed class StructureReaderModule : MigrationComponent
    {
        private const Module MODULE = Module.StructureReader;

        public static readonly OPCode ParseDocument = Create(1);

        public static readonly OPCode ParseObjectStructure = Create(2);

        public static readonly OPCode ParseObjectStructureSubDocument = Create(3);

        public static readonly OPCode ExportImageFile = Create(4);

        public static readonly OPCode ExportApplicationFile = Create(5);

        public static readonly OPCode CheckMemoryUsage = Create(6);

        /// <summary>
        /// Built the same way as in the other modules: Create(6) gives OPCode(DOMAIN,
        /// (int)APPLICATION, 23, 34, 6, 0) for CheckMemoryUsage.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
