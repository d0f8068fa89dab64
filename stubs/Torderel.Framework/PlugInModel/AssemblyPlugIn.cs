// Stand-in for the vendor framework: a plug-in given by key, assembly name and folder.
namespace Torderel.Framework.PlugInModel
{
    public class AssemblyPlugIn : IPlugInInfo
    {
        public AssemblyPlugIn(string plugInName)
            : this(plugInName, plugInName, null)
        {
        }

        public AssemblyPlugIn(string plugInName, string assemblyName, string location)
        {
            this.PlugInName = plugInName;
            this.AssemblyName = assemblyName;
            this.Location = location;
        }

        public string PlugInName { get; }

        public string AssemblyName { get; }

        public string Location { get; }

        public System.Reflection.Assembly PlugInAssembly { get; internal set; }

        public override string ToString() => this.PlugInName;
    }
}
