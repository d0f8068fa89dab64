/*
 * Trace codes of the multi-index dialog: its view, controller, work item and service, the field-handler manager, the backend
 * service and the full-date check; numbered in name order.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;

/// <summary>
/// This class is built like FieldHandlersModule but uses Module.MultiIndexDialog. Its numbers 1 to
/// 32 overlap that class's numbers, so a trace code is only identified when it is read together
/// with its module.
/// </summary>
public class MultiIndexDialogModule : MicropartsComponent
{
        private const Module MODULE = Module.MultiIndexDialog;

        /// <summary>
        /// Every field below calls Create with a code only, so all of them share OPCodeTags.None
        /// and differ solely in their number.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        /// <summary>
        /// The five Business codes sit together at 1 to 5 only because their names sort first; the
        /// numbering is alphabetical, not grouped by layer.
        /// </summary>
        public static readonly OPCode BusinessFieldHandlerManagerReset = Create(1);
        public static readonly OPCode BusinessRequestFieldForHierarchicalDataItem = Create(2);
        public static readonly OPCode BusinessRequestFieldGroupForField = Create(3);
        public static readonly OPCode BusinessRequestHierarchicalDataItemForField = Create(4);
        public static readonly OPCode BusinessValidateFieldValueForField = Create(5);
        /// <summary>
        /// Execute has no prefix, so it sorts between BusinessValidateFieldValueForField and
        /// FillHierarchicalDataViewModel and takes 6.
        /// </summary>
        public static readonly OPCode Execute = Create(6);
        public static readonly OPCode FillHierarchicalDataViewModel = Create(7);
        public static readonly OPCode FirePropertyChanged = Create(8);
        public static readonly OPCode FormatIndexFieldValuesByType = Create(9);
        /// <summary>
        /// This code gets 10 because Fu sorts after the Fo of FormatIndexFieldValuesByType and
        /// before GetGridRowFromSelection.
        /// </summary>
        public static readonly OPCode FullDateValidatorValidateFieldValue = Create(10);
        public static readonly OPCode GetGridRowFromSelection = Create(11);
        public static readonly OPCode GetMultiIndexValueFieldFromField = Create(12);
        public static readonly OPCode GetMultiIndexValueFieldsFromResultFieldList = Create(13);
        public static readonly OPCode GetValueFromEditControl = Create(14);
        public static readonly OPCode HandleMandatorynextMultiIndexField = Create(15);
        public static readonly OPCode OnButtonClearFieldClicked = Create(16);
        public static readonly OPCode OnButtonEditFieldClicked = Create(17);
        public static readonly OPCode OnButtonOkClicked = Create(18);
        public static readonly OPCode OnFieldListSelectedValueChanged = Create(19);
        public static readonly OPCode OnGridFieldValuesSelectionChanged = Create(20);
        /// <summary>
        /// OnTerminating comes before OnTextBoxFormatValueValidating because Ter sorts before Tex.
        /// </summary>
        public static readonly OPCode OnTerminating = Create(21);
        public static readonly OPCode OnTextBoxFormatValueValidating = Create(22);
        public static readonly OPCode ReadAllDocuments = Create(23);
        public static readonly OPCode ReadSelectedDocuments = Create(24);
        public static readonly OPCode RefreshHierarchicalItemView = Create(25);
        public static readonly OPCode RequestInitialEditingData = Create(26);
        public static readonly OPCode ServiceShowMultiIndexMask = Create(27);
        public static readonly OPCode SetValuesForDocument = Create(28);
        public static readonly OPCode UpdateEditingInfoViewModels = Create(29);
        public static readonly OPCode UpdateResultFieldListViewModel = Create(30);
        /// <summary>
        /// The two WorkItem codes end the list at 31 and 32. A new code appended as 33 leaves every
        /// recorded number meaning what it did before.
        /// </summary>
        public static readonly OPCode WorkItemExecuteMultiIndexing = Create(31);
        public static readonly OPCode WorkItemShowMultiIndexDialog = Create(32);
}
