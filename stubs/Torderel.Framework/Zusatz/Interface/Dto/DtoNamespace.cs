// Stand-in for the vendor framework (namespace 031's migration work item imports).
namespace Torderel.Framework.Zusatz.Interface.Dto
{
    public static class DtoNamespace
    {
    }
}
