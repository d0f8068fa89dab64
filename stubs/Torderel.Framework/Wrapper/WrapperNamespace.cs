// Stand-in for the framework's wrappers (imported by the migration engine).
namespace Torderel.Framework.Wrapper
{
    public static class WrapperNamespace
    {
    }
}
