// Stand-in for the vendor framework's streaming: which way a pipe carries data, seen from the side that creates it.
namespace Torderel.Framework.RemoteServiceModel.Streaming
{
    public enum PipeConfiguration
    {
        /// <summary>The creating side writes; the other side downloads.</summary>
        Download,

        /// <summary>The creating side reads; the other side uploads.</summary>
        Upload,
    }
}
