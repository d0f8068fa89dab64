// Stand-in for the vendor framework: one plug-in of a category, as its users read it.
namespace Torderel.Framework.PlugInModel
{
    public interface IPlugInCategoryInfo
    {
        /// <summary>The plug-in it names, by the key the plug-in manager loads it under.</summary>
        string PlugInRef { get; }
    }
}
