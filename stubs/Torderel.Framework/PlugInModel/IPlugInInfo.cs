// Stand-in for the framework's plug-in description.
using System.Reflection;

namespace Torderel.Framework.PlugInModel
{
    public interface IPlugInInfo
    {
        string PlugInName { get; }

        Assembly PlugInAssembly { get; }
    }
}
