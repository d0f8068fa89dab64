/*
 * Trace codes of the MaskHandling module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class MaskHandlingModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Combines the shared domain, application and component with Module.MaskHandling and
            /// the per-operation number. Every field below takes the default OPCodeTags.None.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.MaskHandling, code, tags);
            }

            /// <summary>
            /// Codes 1 to 3 carry the names of the three IDmsMaskHandler members, with
            /// MaskHandlerInit standing for Init, followed by GetViaChildControl and
            /// IsMaskInitialized.
            /// </summary>
            public static readonly OPCode MaskHandlerInit = Create(1);

            public static readonly OPCode GetViaChildControl = Create(2);

            public static readonly OPCode IsMaskInitialized = Create(3);

            public static readonly OPCode ResetModalityOfParentDialog = Create(4);

            public static readonly OPCode GetTopLevelWindow = Create(5);

            public static readonly OPCode GetViaForegroundWindow = Create(6);

            public static readonly OPCode CheckWindowStyle = Create(7);

            public static readonly OPCode GetViaWindowTitle = Create(8);

            public static readonly OPCode SubclassNativeMask = Create(9);

            public static readonly OPCode GetContainerWindow = Create(10);

            /// <summary>
            /// InitializeMaskStateObject (11) shares its name with the IDmsMaskInitializerService
            /// method. InitializeMaskStateObjectFromMask (12) is a separate code, so a trace tells
            /// the two apart.
            /// </summary>
            public static readonly OPCode InitializeMaskStateObject = Create(11);

            public static readonly OPCode InitializeMaskStateObjectFromMask = Create(12);

            public static readonly OPCode InitializeMaskCorrection = Create(13);

            public static readonly OPCode PerformMaskInitialization = Create(14);

            public static readonly OPCode InitializeResponsibleEmployeeSemantik = Create(15);

            public static readonly OPCode TrackMaskAsInitialized = Create(16);

            /// <summary>
            /// 17 is the highest code of this module. A new operation takes 18, so codes 1 to 17
            /// keep the values already recorded under them.
            /// </summary>
            public static readonly OPCode SetDmsDialogModality = Create(17);
        }
    }
}
