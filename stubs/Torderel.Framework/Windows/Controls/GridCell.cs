// Stand-in for the vendor framework's grid cell: the value it holds, the text it shows, its row and column key; a cell of
// the grid reads and writes its value and edit lock through the grid's cell.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class GridCell
    {
        private readonly DataGridViewCell cell;

        private object value;

        public GridCell(object value)
        {
            this.value = value;
        }

        internal GridCell(DataGridViewCell cell)
        {
            this.cell = cell;
            this.ColumnKey = cell.OwningColumn?.DataPropertyName;
            this.Row = cell.OwningRow == null ? null : new GridRow(cell.OwningRow);
        }

        public object Value
        {
            get => this.cell == null ? this.value : this.cell.Value;
            set
            {
                if (this.cell == null)
                {
                    this.value = value;
                }
                else
                {
                    this.cell.Value = value;
                }
            }
        }

        public string Text => this.Value?.ToString() ?? string.Empty;

        public string ColumnKey { get; set; }

        public GridRow Row { get; set; }

        /// <summary>The row of the cell.</summary>
        public GridRow GridRow => this.Row;

        /// <summary>Whether the cell can be edited: ReadOnly locks the grid's cell, AllowEdit opens it.</summary>
        public Activation Activation
        {
            get => this.cell == null || this.cell.ReadOnly ? Activation.ReadOnly : Activation.AllowEdit;
            set
            {
                if (this.cell != null)
                {
                    GridColumn.OpenForEdit(this.cell.DataGridView, value);
                    this.cell.ReadOnly = value == Activation.ReadOnly;
                }
            }
        }
    }
}
