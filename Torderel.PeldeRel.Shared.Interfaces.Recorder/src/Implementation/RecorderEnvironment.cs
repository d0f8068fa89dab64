/*
 * The environments the recorder writes to. Dms is the recorder's own output through the framework tracer; a host
 * adds another (DmsDfl) with DmsRecorder.AddEnvironmentTracer and switches it on in DmsRecorder.Environment.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation
{
    [Flags]
    public enum RecorderEnvironment
    {
        None = 0,
        Dms = 1,
        DmsDfl = 2
    }
}
