/*
 * Trace codes of the multi-index field handlers (simple text, lookup table, date and check field, employee,
 * commodity, debtor/creditor, case file/client/order); numbered in name order.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;

/// <summary>
/// COMPONENT comes from MicropartsComponent and MODULE from this class, so these codes share their
/// domain and component with MultiIndexDialogModule and differ from its codes only in module and
/// number.
/// </summary>
public class FieldHandlersModule : MicropartsComponent
{
        /// <summary>
        /// MODULE is const and so fixed at compile time, which lets the static readonly fields
        /// below call Create in any order without ever meeting an unset module.
        /// </summary>
        private const Module MODULE = Module.FieldHandlers;

        /// <summary>
        /// Only the code and the tags vary from call to call: domain DMS, the fixed 9, COMPONENT
        /// and MODULE are the same for every code. No field here passes tags, so all of them keep
        /// OPCodeTags.None.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        /// <summary>
        /// The numbers follow the names in alphabetical order, starting at 1. Inserting a new name
        /// in that order would shift every later number, so codes already written to traces would
        /// read under other names; appending the new code at 38 keeps the existing numbers.
        /// </summary>
        public static readonly OPCode AddDependentCommodityField = Create(1);
        public static readonly OPCode AddDependentDebCredField = Create(2);
        public static readonly OPCode CasefileCientOrderAddDependentFieldsToGroup = Create(3);
        public static readonly OPCode CasefileClientOrderAddDependentFieldsForCasefile = Create(4);
        public static readonly OPCode CasefileClientOrderAddDependentFieldsForClient = Create(5);
        public static readonly OPCode CasefileClientOrderAddDependentFieldsForOrder = Create(6);
        public static readonly OPCode CasefileClientOrderFieldHandlerGetInitialEditingInfo = Create(7);
        public static readonly OPCode CasefileClientOrderFieldHandlerInitialize = Create(8);
        public static readonly OPCode CasefileClientOrderFieldHandlerMakeResultValueFieldGroupFromCurrentField = Create(9);
        public static readonly OPCode CasefileClientOrderGetValueFieldGroup = Create(10);
        public static readonly OPCode CommodityGetInitialEditingInfo = Create(11);
        public static readonly OPCode CommodityGetValueFieldGroup = Create(12);
        public static readonly OPCode CreateNewFieldCommodityGroup = Create(13);
        public static readonly OPCode CreateNewFieldDebCredGroup = Create(14);
        public static readonly OPCode DataAccessInformation = Create(15);
        public static readonly OPCode DateAndCheckFieldAddDependentFieldsForReminder = Create(16);
        public static readonly OPCode DateAndCheckFieldAddDependentFieldsToGroup = Create(17);
        public static readonly OPCode DateAndCheckFieldGetInitialEditingInfo = Create(18);
        public static readonly OPCode DateAndCheckFieldGetValueFieldGroup = Create(19);
        public static readonly OPCode DateAndCheckFieldMakeResultValueFieldGroupFromCurrentField = Create(20);
        public static readonly OPCode DebCredGetInitialEditingInfo = Create(21);
        public static readonly OPCode DebCredGetValueFieldGroup = Create(22);
        public static readonly OPCode EmployeeFieldAddDependentFields = Create(23);
        public static readonly OPCode EmployeeFieldGetInitialEditingInfo = Create(24);
        public static readonly OPCode EmployeeFieldGetValueFieldGroup = Create(25);
        public static readonly OPCode ExecuteCommodityNameStrategy = Create(26);
        public static readonly OPCode ExecuteCommodityNumberStrategy = Create(27);
        /// <summary>
        /// The order decides the numbers: ExecuteDebKredAbwNrStrategy gets 28,
        /// ExecuteDebKredBezStrategy 29 and ExecuteDebKredNrStrategy 30, because Abw, Bez and Nr
        /// sort in that order.
        /// </summary>
        public static readonly OPCode ExecuteDebKredAbwNrStrategy = Create(28);
        public static readonly OPCode ExecuteDebKredBezStrategy = Create(29);
        public static readonly OPCode ExecuteDebKredNrStrategy = Create(30);
        public static readonly OPCode FillCommodityData = Create(31);
        public static readonly OPCode GetDebCredData = Create(32);
        public static readonly OPCode LookupTableGetDdcFieldForMultiIndexField = Create(33);
        public static readonly OPCode LookupTableGetEditingInfoFromLookupTable = Create(34);
        public static readonly OPCode LookupTableGetInitialEditingInfo = Create(35);
        public static readonly OPCode LookupTableGetValueFieldGroup = Create(36);
        /// <summary>
        /// SimpleTextGetValueFieldGroup is last by name and so holds the highest number, 37.
        /// </summary>
        public static readonly OPCode SimpleTextGetValueFieldGroup = Create(37);
}
