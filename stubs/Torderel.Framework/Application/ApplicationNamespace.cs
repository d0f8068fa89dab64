// Stand-in for the framework's application namespace (imported by the migration engine).
namespace Torderel.Framework.Application
{
    public static class ApplicationNamespace
    {
    }
}
