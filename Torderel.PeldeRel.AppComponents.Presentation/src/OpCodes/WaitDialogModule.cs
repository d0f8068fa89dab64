/*
 * Trace codes of the wait dialogs (module WaitDialog of the AppComponents component).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.OpCodes
{
    /// <summary>
    /// Every recorder scope and error record in the wait dialogs names its call site by one of
    /// these codes.
    /// </summary>
    public sealed class WaitDialogModule : AppComponentsComponent
    {
        /// <summary>
        /// A const, so it is already set when the static fields below are initialized.
        /// </summary>
        private const Module MODULE = Module.WaitDialog;

        /// <summary>
        /// Codes 1 to 15 name members of WaitDialogBase, whose setters, Close and FormClosed
        /// handler pass them to the recorder.
        /// </summary>
        public static readonly OPCode WaitDialogBaseClose = Create(1);
        public static readonly OPCode WaitDialogBaseCurrentStep = Create(2);
        public static readonly OPCode WaitDialogBaseMaximumSteps = Create(3);
        public static readonly OPCode WaitDialogBaseMinimumSteps = Create(4);
        public static readonly OPCode WaitDialogBaseOnWaitFormClosed = Create(5);
        public static readonly OPCode WaitDialogBaseStatusText = Create(6);
        public static readonly OPCode WaitDialogBaseStatusTextAlignment = Create(7);
        public static readonly OPCode WaitDialogBaseStatusTextBold = Create(8);
        public static readonly OPCode WaitDialogBaseSubCurrentStep = Create(9);
        public static readonly OPCode WaitDialogBaseSubMaximumSteps = Create(10);
        public static readonly OPCode WaitDialogBaseSubMinimumSteps = Create(11);
        public static readonly OPCode WaitDialogBaseSubStatusText = Create(12);
        public static readonly OPCode WaitDialogBaseSubStatusTextAlignment = Create(13);
        public static readonly OPCode WaitDialogBaseSubStatusTextBold = Create(14);
        public static readonly OPCode WaitDialogBaseTitle = Create(15);
        /// <summary>
        /// Codes 16 to 29 name members of the background, own-thread and same-thread wait dialogs;
        /// RefreshUI in WaitDialogBase uses code 20.
        /// </summary>
        public static readonly OPCode WaitDialogForBackgroundOnBackgroundWorkerCompleted = Create(16);
        public static readonly OPCode WaitDialogForBackgroundShow = Create(17);
        public static readonly OPCode WaitDialogForBackgroundThreadActivated = Create(18);
        public static readonly OPCode WaitDialogForBackgroundThreadOnWaitFormCanceled = Create(19);
        public static readonly OPCode WaitDialogForBackgroundThreadRefreshUi = Create(20);
        public static readonly OPCode WaitDialogInOwnThreadActivateWaitForm = Create(21);
        public static readonly OPCode WaitDialogInOwnThreadClose = Create(22);
        public static readonly OPCode WaitDialogInOwnThreadOnParentFormActivated = Create(23);
        public static readonly OPCode WaitDialogInOwnThreadOnWaitFormClosed = Create(24);
        public static readonly OPCode WaitDialogInOwnThreadShow = Create(25);
        public static readonly OPCode WaitDialogInOwnThreadStartWaitForm = Create(26);
        public static readonly OPCode WaitDialogInSameThreadOnWaitFormClosed = Create(27);
        public static readonly OPCode WaitDialogInSameThreadOnWaitFormShown = Create(28);
        /// <summary>
        /// The codes run from 1 to 29 without a gap, so a new code takes 30 and the existing
        /// numbers keep their meaning.
        /// </summary>
        public static readonly OPCode WaitDialogInSameThreadShow = Create(29);

        /// <summary>
        /// Each code combines the DMS domain, the fixed 9, the component from the base class, this
        /// module and the given number; tags default to None, so Create(5) yields code 5 of module
        /// WaitDialog with no tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
    }
}
