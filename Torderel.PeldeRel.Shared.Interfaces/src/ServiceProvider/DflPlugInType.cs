/*
 * How a DFL plug-in named in the service metadata is loaded: as an assembly plug-in or as a component plug-in.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum DflPlugInType
    {
        None = 0,
        AssemblyPlugIn = 1,
        ComponentPlugIn = 2,
        Assembly = AssemblyPlugIn,
        Component = ComponentPlugIn
    }
}
