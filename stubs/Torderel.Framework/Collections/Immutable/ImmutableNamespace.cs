// Stand-in for the framework's immutable collections (imported by the migration engine).
namespace Torderel.Framework.Collections.Immutable
{
    public static class ImmutableNamespace
    {
    }
}
