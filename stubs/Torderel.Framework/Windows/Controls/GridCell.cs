// Stand-in for the vendor framework's grid cell: the value it holds, the text it shows, its row and column key.
namespace Torderel.Framework.Windows.Controls
{
    public class GridCell
    {
        public GridCell(object value)
        {
            this.Value = value;
        }

        public object Value { get; set; }

        public string Text => this.Value?.ToString() ?? string.Empty;

        public string ColumnKey { get; set; }

        public GridRow Row { get; set; }
    }
}
