// Stand-in for the vendor framework's RealTimeTracing: flags carried by an operation code.
using System;

namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    [Flags]
    public enum OPCodeTags
    {
        None = 0,
    }
}
