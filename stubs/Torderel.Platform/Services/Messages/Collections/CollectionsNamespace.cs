// Stand-in for other vendor products (namespace 031's migration work item imports).
namespace Torderel.Services.Messages.Collections
{
    public static class CollectionsNamespace
    {
    }
}
