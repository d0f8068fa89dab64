// Stand-in for the vendor framework's text-box setting: how an empty text converts (to an empty string).
namespace Torderel.Framework.Windows.Controls
{
    public enum NullConversionType
    {
        NullToEmpty,
    }
}
