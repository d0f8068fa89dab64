// Stand-in for the vendor framework's grid column.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class GridColumn
    {
        internal GridColumn(DataGridViewColumn column)
        {
            this.Column = column;
        }

        internal DataGridViewColumn Column { get; }

        public string Key => this.Column.DataPropertyName;

        public bool Visible
        {
            get => this.Column.Visible;
            set => this.Column.Visible = value;
        }

        public int DisplayIndex
        {
            get => this.Column.DisplayIndex;
            set => this.Column.DisplayIndex = value;
        }

        /// <summary>Whether the grid's settings dialog leaves the column out.</summary>
        public bool ExcludeFromSettingsDialog { get; set; }

        /// <summary>The number of text lines of the column header.</summary>
        public int ColHeaderLines
        {
            get => this.Column.HeaderCell.Style.WrapMode == DataGridViewTriState.True ? 2 : 1;
            set => this.Column.HeaderCell.Style.WrapMode = value > 1 ? DataGridViewTriState.True : DataGridViewTriState.False;
        }
    }
}
