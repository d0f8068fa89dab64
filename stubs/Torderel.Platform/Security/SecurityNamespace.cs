// Stand-in for other vendor products (namespace 031's migration work item imports).
namespace Torderel.Security
{
    public static class SecurityNamespace
    {
    }
}
