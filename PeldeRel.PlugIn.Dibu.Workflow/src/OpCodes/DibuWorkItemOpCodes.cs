/*
 * Defines the trace operation codes that the DMS work items pass to DmsRecorder scopes and error
 * records. Each class holds one Module value and a private Create helper. Create builds an OPCode
 * from the DMS domain, the DmsWorkItem sub-area, the DmsComponent project, that module and a
 * running number. Equal numbers in different classes therefore stay distinct through their module.
 * The static fields are set when a class is first used and never change afterwards.
 */
using Torderel.DmsBase.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.PlugIn.Dibu.Workflow.OpCodes
{
    public sealed class DibuWorkItemOpCodes : DibuComponent
    {
        private const Module MODULE = Module.WorkItem;

        /// <summary>
        /// Tags default to None, and no field in these classes passes any other tag.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode((OPDomain)DmsComponent.DMS, (int)SubArea.DmsWorkItem, (int)Project.DmsComponent, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Numbers are unique only within this class, so a new entry should take the next free
        /// number to keep operations distinguishable in traces.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode OnRunStarted = Create(2);
        public static readonly OPCode OnTerminating = Create(3);
        public static readonly OPCode InitializeDocumentManagement = Create(4);
    }

    public sealed class DibuImportWorkItemOpCodes : DibuComponent
    {
        private const Module MODULE = Module.ImportWorkItem;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode((OPDomain)DmsComponent.DMS, (int)SubArea.DmsWorkItem, (int)Project.DmsComponent, (int)MODULE, code, tags);
        }

        /// <summary>
        /// DibuImportWorkItem refers to these fields both with and without the OpCodes namespace
        /// prefix, and both forms name this class.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode Import = Create(2);
        public static readonly OPCode ShowSettingsDialog = Create(3);
        public static readonly OPCode GetSettings = Create(4);
        /// <summary>
        /// The scope that records this code covers only building the ordered query, because OrderBy
        /// defers the actual sort until the data is enumerated.
        /// </summary>
        public static readonly OPCode SortImportData = Create(5);
    }

    public sealed class DibuBuchenWorkItemOpCodes : DibuComponent
    {
        private const Module MODULE = Module.BelegstapelBuchenWorkItem;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode((OPDomain)DmsComponent.DMS, (int)SubArea.DmsWorkItem, (int)Project.DmsComponent, (int)MODULE, code, tags);
        }

        /// <summary>
        /// The numbers run without gaps from 1 to 20 across the blank-line groups, so the grouping
        /// has no effect on the codes.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode OnRunStarted = Create(2);
        public static readonly OPCode OnTerminating = Create(3);
        public static readonly OPCode SetGebuchtKennzeichen = Create(4);
        public static readonly OPCode Navigate = Create(5);
        public static readonly OPCode RaiseDocumentDoubleClicked = Create(6);
        public static readonly OPCode RaiseBelegstapelBuchenChanged = Create(7);
        public static readonly OPCode RaiseMitBuchungVerbindenClicked = Create(8);
        public static readonly OPCode RaiseAlsGebuchtMarkierenClicked = Create(9);
        public static readonly OPCode RaiseSelectedDocumentChanged = Create(10);
        public static readonly OPCode ShowSettingsDialog = Create(11);

        public static readonly OPCode RaiseNextPageRequested = Create(12);
        public static readonly OPCode RaisePreviousPageRequested = Create(13);

        public static readonly OPCode CreateSmartPartUebersicht = Create(14);
        public static readonly OPCode DocumentListOnDoubleClicked = Create(15);
        public static readonly OPCode DocumentListOnSelectionChanged = Create(16);
        public static readonly OPCode CreateSmartPartDetail = Create(17);
        public static readonly OPCode ShowList = Create(18);
        public static readonly OPCode BelegstapelBuchen = Create(19);

        public static readonly OPCode OnActivated = Create(20);
    }

    public sealed class DibuAnzeigeWorkItemOpCodes : DibuComponent
    {
        private const Module MODULE = Module.AnzeigeWorkItem;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode((OPDomain)DmsComponent.DMS, (int)SubArea.DmsWorkItem, (int)Project.DmsComponent, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Follows the same scheme for the display work item. Here OnTerminating is 2 rather than 3
        /// as in DibuWorkItemOpCodes, which does not clash because the module differs.
        /// </summary>
        public static readonly OPCode Constructor = Create(1);
        public static readonly OPCode OnTerminating = Create(2);
        public static readonly OPCode DocumentExists = Create(3);
        public static readonly OPCode ShowBeleg = Create(4);
        public static readonly OPCode CreateSmartPartDetail = Create(5);
        public static readonly OPCode UseThirdPartyDmsForTorderelLinks = Create(6);
        public static readonly OPCode ShowBelegWithThirdPartyDms = Create(7);
    }
}
