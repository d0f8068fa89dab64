// Stand-in for the vendor framework's component plug-in: a plug-in assembly of an installed component, found in the
// component's folder (the location) and loaded like an assembly plug-in.
namespace Torderel.Framework.PlugInModel
{
    public class ComponentPlugIn : AssemblyPlugIn
    {
        public ComponentPlugIn(string plugInName, string assemblyName, string location)
            : base(plugInName, assemblyName, location)
        {
        }
    }
}
