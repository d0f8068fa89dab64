// Stand-in for the vendor framework's grid: one sort request (column key, direction, whether the column shows).
namespace Torderel.Framework.Windows.Controls
{
    public class ColumnSort
    {
        public ColumnSort(string key, bool descending)
        {
            this.Key = key;
            this.Descending = descending;
        }

        public string Key { get; }

        public bool Descending { get; }

        public bool ShowColumn { get; set; } = true;
    }
}
