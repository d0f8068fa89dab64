/*
 * Defines client-side codes for starting a process and waiting for its signal (1) and for
 * signalling waiting processes (2). Create builds both with Component.Client and this module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class InterprocessSynchronizationModule : ViewerComponent
    {
        private const Module MODULE = Module.InterprocessSynchronization;

        public static readonly OPCode StartProcessAndWaitForSignal = Create(1);

        public static readonly OPCode SignalWaitingProcesses = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
