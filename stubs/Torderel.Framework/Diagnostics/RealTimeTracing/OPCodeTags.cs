// Stand-in for the framework's real-time tracing code tags.
using System;

namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    [Flags]
    public enum OPCodeTags
    {
        None = 0
    }
}
