// Stand-in for the Aspose libraries: the one place that says no Aspose renderer is present here.
using System;

namespace Aspose
{
    public static class StandInRenderer
    {
        public static NotSupportedException NotAvailable(string what)
        {
            return new NotSupportedException($"{what}: the Aspose renderer is not available here (stand-in).");
        }
    }
}
