/*
 * Trace codes of the DocumentViewer module (the COM facade Torderel.PeldeRel.DmsDocumentViewer): one per operation its
 * callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public class DocumentViewerModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.DocumentViewer, code, tags);
            }

            public static readonly OPCode ShowDocument = Create(1);

            public static readonly OPCode IsViewerStarted = Create(2);

            public static readonly OPCode CloseViewer = Create(3);

            public static readonly OPCode RequestShowDocument = Create(4);

            public static readonly OPCode OrchestrationServiceAvailable = Create(5);
        }
    }
}
