// Stand-in for the vendor framework's plain extender context.
namespace Torderel.Framework.Extenders
{
    public class ExtenderContext : IExtenderContext
    {
    }
}
