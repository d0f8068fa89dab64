// Stand-in for the vendor framework's input format of an extended text box.
namespace Torderel.Framework.Windows.Controls
{
    public enum FormatType
    {
        AlphaNumeric,
        Numeric,
        Integer,
        Decimal,
        NUMERIC = Numeric,
        None = AlphaNumeric,
    }
}
