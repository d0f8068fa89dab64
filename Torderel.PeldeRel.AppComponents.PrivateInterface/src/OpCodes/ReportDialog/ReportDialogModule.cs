/*
 * Trace codes for the report dialog, one per traced step, from the service calls through the
 * dialog work item and report list to disposal. All share the AppComponentsServices component and
 * the ReportDialog module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.ReportDialog;

public sealed class ReportDialogModule : MicropartsComponent
{
        private const Module MODULE = Module.ReportDialog;

        /// <summary>
        /// Only the number passed in tells the codes apart, so each number must stay unique within
        /// this class; tags default to None, and no code here sets any.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        /// <summary>
        /// Numbers are grouped in blocks: 1 to 10 for service calls, 20 to 27 for the dialog, 30 to
        /// 34 and 40 to 41 for the list, and 42 to 45 for disposal. Numbers 11 to 19 and 35 to 39
        /// are unused.
        /// </summary>
        public static readonly OPCode ServiceInit = Create(1);
        public static readonly OPCode ServiceCloseReport = Create(2);
        public static readonly OPCode ServiceShowReport = Create(3);
        public static readonly OPCode ServiceSetColHeaderText = Create(4);
        public static readonly OPCode ServiceSetRemarkText = Create(5);
        public static readonly OPCode ExportReportList = Create(6);
        public static readonly OPCode ExportReportListToHtml = Create(7);
        public static readonly OPCode ExportReportListToCsv = Create(8);
        public static readonly OPCode OpenExportedHtml = Create(9);
        public static readonly OPCode ServiceSetResolveHint = Create(10);

        public static readonly OPCode InitializeSmartParts = Create(20);
        public static readonly OPCode InitializeWorkspaces = Create(21);
        public static readonly OPCode DialogOnRunStarted = Create(22);
        public static readonly OPCode DialogInitialize = Create(23);
        public static readonly OPCode DialogShowReport = Create(24);
        public static readonly OPCode DialogCloseReport = Create(25);
        public static readonly OPCode DialogOnTerminating = Create(26);
        public static readonly OPCode DialogSaveReport = Create(27);

        public static readonly OPCode ListInitialize = Create(30);
        public static readonly OPCode ListSetColumnHeaderText = Create(31);
        public static readonly OPCode ListAddColumnData = Create(32);
        public static readonly OPCode ListOnTerminated = Create(33);
        public static readonly OPCode ListResetState = Create(34);
        public static readonly OPCode ListInitializeData = Create(40);
        public static readonly OPCode FirePropertyChanged = Create(41);

        public static readonly OPCode ListDispose = Create(42);
        public static readonly OPCode DialogDispose = Create(43);
        public static readonly OPCode MicropartControllerDispose = Create(44);
        public static readonly OPCode ListControllerDispose = Create(45);

    }
