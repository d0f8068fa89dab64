// Stand-in for the OCR product's benchmark tracing service (PeldeRel.Ocr, not in the repo): TraceScope times the block it wraps; the host registers the service.
using System;

namespace PeldeRel.Ocr
{
    public interface IBenchmarkTraceService
    {
        IDisposable TraceScope(string format, params object[] arguments);
    }
}
