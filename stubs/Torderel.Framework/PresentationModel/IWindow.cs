// Stand-in for the vendor framework's window contract: a view that may wrap (adapt) a platform window.
namespace Torderel.Framework.PresentationModel
{
    public interface IWindow
    {
        /// <summary>Whether the object is an adapter around the platform object rather than the window itself.</summary>
        bool IsAdapter { get; }

        /// <summary>The platform window (the object itself where it is no adapter).</summary>
        object PlatformObject { get; }
    }
}
