// Stand-in for the new DMS's controller interfaces (namespace the migration imports).
namespace PeldeRel.Interface.Controller
{
    public static class ControllerNamespace
    {
    }
}
