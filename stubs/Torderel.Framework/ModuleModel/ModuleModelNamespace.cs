// Stand-in for the framework's module model (imported by the migration engine).
namespace Torderel.Framework.ModuleModel
{
    public static class ModuleModelNamespace
    {
    }
}
