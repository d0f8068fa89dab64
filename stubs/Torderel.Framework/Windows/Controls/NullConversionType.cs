// Stand-in for the vendor framework's handling of an empty extended text box: what its value is then.
namespace Torderel.Framework.Windows.Controls
{
    public enum NullConversionType
    {
        NullToEmpty,
        AsNull,
        AsString,
        EmptyToNull = AsNull,
        ToDBNull,
    }
}
