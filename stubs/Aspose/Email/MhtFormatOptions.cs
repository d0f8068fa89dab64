// Stand-in for Aspose.Email.MhtFormatOptions.
using System;

namespace Aspose.Email
{
    [Flags]
    public enum MhtFormatOptions
    {
        None = 0,
        WriteHeader = 1,
        HideExtraPrintHeader = 2,
    }
}
