/*
 * Op codes of the migration wizards' ActionExecuters module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActionExecutersModule : WizardComponent
    {
        /// <summary>
        /// Module.ActionExecuters is 1 in WizardComponent's enum and COMPONENT there is 24, so
        /// every OPCode here has 24 and 1 after DOMAIN and APPLICATION.
        /// </summary>
        private const Module MODULE = Module.ActionExecuters;

        /// <summary>
        /// Fields are sorted by name and numbered 1 to 10 in that order; inserting a new name
        /// alphabetically would shift later numbers and change existing OPCodes, so append it as 11
        /// instead.
        /// </summary>
        public static readonly OPCode RestartMigrationExcludeDocumentsWithExcludeAction = Create(1);

        public static readonly OPCode RestartMigrationExecute = Create(2);

        public static readonly OPCode RestartMigrationGetMigrationErrorList = Create(3);

        public static readonly OPCode RestartMigrationMigrateDocumentsWithMigrateAction = Create(4);

        public static readonly OPCode SaveErrorDialogActionsExecute = Create(5);

        public static readonly OPCode SaveErrorDialogActionsGetDocumentsByAction = Create(6);

        public static readonly OPCode SaveErrorDialogActionsGetDocumentsToSave = Create(7);

        public static readonly OPCode SaveErrorDialogActionsGetMigrationErrorDictionary = Create(8);

        public static readonly OPCode SaveErrorDialogActionsGetMigrationErrorList = Create(9);

        public static readonly OPCode SaveErrorDialogActionsRecordRtt = Create(10);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // For RestartMigrationExecute, Create(2) yields new OPCode(DOMAIN, (int)APPLICATION,
            // 24, 1, 2, 0).
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
