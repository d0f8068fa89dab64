// Stand-in for the data-path combo box's selection event data: the data path picked.
namespace AxDPVCOMBOBOXLib
{
    using System;

    public class _DDPVComboBoxEvents_OnSelectionEvent : EventArgs
    {
        public _DDPVComboBoxEvents_OnSelectionEvent(string dataPath)
        {
            this.dataPath = dataPath;
        }

        public string dataPath;
    }
}
