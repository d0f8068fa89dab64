// Stand-in for the data-path dialog's request event data (raised before the dialog opens).
namespace AxDPVDIALOGLib
{
    using System;

    public class _DDPVDialogEvents_RequestEvent : EventArgs
    {
    }
}
