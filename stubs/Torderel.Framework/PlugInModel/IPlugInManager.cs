// Stand-in for the framework's plug-in manager.
using System.Collections.Generic;

namespace Torderel.Framework.PlugInModel
{
    public interface IPlugInManager
    {
        ICollection<IPlugInInfo> PlugIns { get; }

        void LoadPlugIn(string plugInName);

        void ActivatePlugIns();
    }
}
