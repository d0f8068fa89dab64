/*
 * Op codes of the migration's MigrationActionsController module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Sealed holder of the op-code values of module 11 (MigrationActionsController), codes 1 to 8
    /// under component 23.
    /// </summary>
    public sealed class MigrationActionsControllerModule : MigrationComponent
    {
        private const Module MODULE = Module.MigrationActionsController;

        public static readonly OPCode AddDocuments = Create(1);

        public static readonly OPCode RemoveDocuments = Create(2);

        public static readonly OPCode GetMigrationActions = Create(3);

        public static readonly OPCode CreateDataTableForInsert = Create(4);

        /// <summary>
        /// RemoveDocumentsInBlocks (5) and RemoveDocumentBlock (6) are values separate from
        /// RemoveDocuments (2); each name gets its own code.
        /// </summary>
        public static readonly OPCode RemoveDocumentsInBlocks = Create(5);

        public static readonly OPCode RemoveDocumentBlock = Create(6);

        public static readonly OPCode GetDocumentBlockParameter = Create(7);

        public static readonly OPCode CreateMigrationActionDocumentList = Create(8);

        /// <summary>
        /// Create(8) gives OPCode(DOMAIN, (int)APPLICATION, 23, 11, 8, 0) for
        /// CreateMigrationActionDocumentList.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
