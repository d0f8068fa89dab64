/*
 * Trace codes for the note dialog, covering the service calls, the work item, the view and
 * printing. All share the AppComponentsServices component and the NoteDialog module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.NoteDialog;

public sealed class NoteDialogModule : MicropartsComponent
{
        private const Module MODULE = Module.NoteDialog;

        /// <summary>
        /// Codes differ only by the number passed in, so each number must stay unique here; no code
        /// sets tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        /// <summary>
        /// Blocks: 1 to 6 for service calls, 10 to 11 for smart parts and workspaces, 12 to 16 for
        /// the work item, 20 to 26 for the view model and view, and 30 for printing; other numbers
        /// are free.
        /// </summary>
        public static readonly OPCode ServiceInit = Create(1);
        public static readonly OPCode ServiceShowNotiz = Create(2);
        public static readonly OPCode ServiceSetDokNr = Create(3);
        public static readonly OPCode ServiceSetBetreff = Create(4);
        public static readonly OPCode ServiceSetTitle = Create(5);
        public static readonly OPCode ServiceSetNotizText = Create(6);

        public static readonly OPCode InitializeSmartParts = Create(10);
        public static readonly OPCode InitializeWorkspaces = Create(11);

        public static readonly OPCode WorkItemInit = Create(12);
        public static readonly OPCode WorkItemShowNoteDialog = Create(13);
        public static readonly OPCode SetDialogResultFromState = Create(14);
        public static readonly OPCode OnTerminating = Create(15);

        public static readonly OPCode ViewModelFirePropertyChanged = Create(20);
        public static readonly OPCode InitializeDmsPicture = Create(21);
        public static readonly OPCode InitializeWithData = Create(22);
        public static readonly OPCode AttachParentClosing = Create(23);
        public static readonly OPCode InitializeDialogStyle = Create(24);
        public static readonly OPCode OnTextBoxNoteTextChanged = Create(25);
        public static readonly OPCode AttachControlEvents = Create(26);

        public static readonly OPCode DoPrint = Create(30);

    }
