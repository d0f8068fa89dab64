// Stand-in for the framework's plug-in description: a loaded plug-in key and the assembly holding its types.
using System.Reflection;

namespace Torderel.Framework.PlugInModel
{
    public class PlugInInfo : IPlugInInfo
    {
        public PlugInInfo(string plugInName, Assembly plugInAssembly)
        {
            PlugInName = plugInName;
            PlugInAssembly = plugInAssembly;
        }

        public string PlugInName { get; }

        public Assembly PlugInAssembly { get; }

        public bool Activated { get; set; }
    }
}
