// Stand-in for the vendor framework's owner of a marker extender (a view that holds one).
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    public interface IMarkerProviderOwner
    {
        MarkerProvider MarkerProvider { get; }
    }
}
