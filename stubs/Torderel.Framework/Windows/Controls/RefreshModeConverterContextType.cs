// Stand-in for the vendor framework's setting of when a text box takes over its bound value.
namespace Torderel.Framework.Windows.Controls
{
    public enum RefreshModeConverterContextType
    {
        OnValidation,
        OnPropertyChanged,
    }
}
