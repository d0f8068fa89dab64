// Stand-in for the vendor framework's grid: a column a simple search looks in.
namespace Torderel.Framework.Windows.Controls
{
    public class ColumnInfo
    {
        public ColumnInfo(string key)
        {
            this.Key = key;
        }

        public string Key { get; }
    }
}
