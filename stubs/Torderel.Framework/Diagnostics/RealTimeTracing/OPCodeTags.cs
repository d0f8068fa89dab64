// Stand-in for the vendor framework's real-time tracing code tags.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    using System;

    [Flags]
    public enum OPCodeTags
    {
        None = 0,
        NONE = None,
        Default = None,
        Performance = 1,
        Error = 2,
    }
}
