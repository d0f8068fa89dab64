// Stand-in for the vendor framework's extender context: what an extender is asked to extend in.
namespace Torderel.Framework.Extenders
{
    public interface IExtenderContext
    {
    }
}
