// Stand-in for the framework's managers namespace (imported by the migration engine).
namespace Torderel.Framework.Managers
{
    public static class ManagersNamespace
    {
    }
}
