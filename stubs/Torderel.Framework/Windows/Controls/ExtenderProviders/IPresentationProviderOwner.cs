// Stand-in for the vendor framework's owner of a presentation extender (a view that holds one).
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    public interface IPresentationProviderOwner
    {
        PresentationProvider PresentationProvider { get; }
    }
}
