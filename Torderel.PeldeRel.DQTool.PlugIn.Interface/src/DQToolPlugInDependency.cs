/*
 * A plug-in that must run before the one naming it.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public class DQToolPlugInDependency
    {
        public string PlugInName { get; set; }
    }
}
