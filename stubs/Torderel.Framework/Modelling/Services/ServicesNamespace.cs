// Stand-in for the vendor framework (namespace 031's migration work item imports).
namespace Torderel.Framework.Modelling.Services
{
    public static class ServicesNamespace
    {
    }
}
