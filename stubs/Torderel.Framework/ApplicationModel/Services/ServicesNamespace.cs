// Stand-in for the vendor framework's application services (namespace the migration check imports).
namespace Torderel.Framework.ApplicationModel.Services
{
    public static class ServicesNamespace
    {
    }
}
