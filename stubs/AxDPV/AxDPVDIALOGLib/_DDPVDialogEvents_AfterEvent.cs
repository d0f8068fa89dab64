// Stand-in for the data-path dialog's after event data: the data path chosen (null when cancelled).
namespace AxDPVDIALOGLib
{
    using System;

    public class _DDPVDialogEvents_AfterEvent : EventArgs
    {
        public _DDPVDialogEvents_AfterEvent(string dataPath)
        {
            this.dataPath = dataPath;
        }

        public string dataPath;
    }
}
