// Stand-in for the new DMS's component layer (namespace the migration imports).
namespace PeldeRel.Component
{
    public static class ComponentNamespace
    {
    }
}
