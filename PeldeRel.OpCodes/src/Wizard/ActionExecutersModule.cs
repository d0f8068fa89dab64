/*
 * Op codes of the migration wizards' ActionExecuters module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class ActionExecutersModule : WizardComponent
    {
        private const Module MODULE = Module.ActionExecuters;

        public static readonly OPCode SaveErrorDialogActionsExecute = Create(1);

        public static readonly OPCode SaveErrorDialogActionsGetDocumentsByAction = Create(2);

        public static readonly OPCode SaveErrorDialogActionsGetDocumentsToSave = Create(3);

        public static readonly OPCode SaveErrorDialogActionsGetMigrationErrorDictionary = Create(4);

        public static readonly OPCode SaveErrorDialogActionsGetMigrationErrorList = Create(5);

        public static readonly OPCode SaveErrorDialogActionsRecordRtt = Create(6);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
