// Stand-in for the vendor framework's grid value list item: a data value and the text a grid column shows for it.
namespace Torderel.Framework.Windows.Controls
{
    public class ValueListItem
    {
        public ValueListItem(object dataValue, string displayText)
        {
            this.DataValue = dataValue;
            this.DisplayText = displayText;
        }

        public object DataValue { get; }

        public string DisplayText { get; }
    }
}
