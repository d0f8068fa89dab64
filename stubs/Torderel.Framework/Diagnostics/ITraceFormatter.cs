// Stand-in for the vendor framework's trace formatter: the text a formatted trace listener writes for a message.
namespace Torderel.Framework.Diagnostics
{
    public interface ITraceFormatter
    {
        string Format(string message);
    }
}
