// Stand-in for the vendor framework: a plug-in the plug-in manager knows of.
namespace Torderel.Framework.PlugInModel
{
    using System.Reflection;

    public interface IPlugInInfo
    {
        /// <summary>The plug-in key (see the plug-in configuration files, PlugIns\&lt;key&gt;.xml).</summary>
        string PlugInName { get; }

        /// <summary>The assembly holding the plug-in's types, once it is loaded.</summary>
        Assembly PlugInAssembly { get; }
    }
}
