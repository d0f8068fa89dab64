// Stand-in for the vendor framework's grid column.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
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

        public string Caption
        {
            get => this.Column.HeaderText;
            set => this.Column.HeaderText = value;
        }

        public Alignment DataAlignment
        {
            get => ToAlignment(this.Column.DefaultCellStyle.Alignment);
            set => this.Column.DefaultCellStyle.Alignment = ToContent(value);
        }

        public Alignment CaptionAlignment
        {
            get => ToAlignment(this.Column.HeaderCell.Style.Alignment);
            set => this.Column.HeaderCell.Style.Alignment = ToContent(value);
        }

        public int DisplayIndex
        {
            get => this.Column.DisplayIndex;
            set => this.Column.DisplayIndex = value < this.Column.DataGridView?.Columns.Count ? value : this.Column.DisplayIndex;
        }

        public int Width
        {
            get => this.Column.Width;
            set => this.Column.Width = value;
        }

        private static DataGridViewContentAlignment ToContent(Alignment alignment)
            => alignment == Alignment.Left ? DataGridViewContentAlignment.MiddleLeft : alignment == Alignment.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleCenter;

        private static Alignment ToAlignment(DataGridViewContentAlignment alignment)
            => alignment.ToString().EndsWith("Left") ? Alignment.Left : alignment.ToString().EndsWith("Right") ? Alignment.Right : Alignment.Middle;

        /// <summary>Whether the grid's settings dialog leaves the column out.</summary>
        public bool ExcludeFromSettingsDialog { get; set; }

        /// <summary>The display format of the column's values (e.g. "dd.MM.yyyy HH:mm").</summary>
        public string Format
        {
            get => this.Column.DefaultCellStyle.Format;
            set => this.Column.DefaultCellStyle.Format = value;
        }

        /// <summary>Shows each value of the column as the display text of the list item with that data value.</summary>
        public void SetValueList(IEnumerable<ValueListItem> items)
        {
            var list = items.ToList();
            this.Column.DataGridView.CellFormatting += (sender, e) =>
            {
                if (e.ColumnIndex != this.Column.Index || e.Value == null)
                {
                    return;
                }

                var item = list.FirstOrDefault(i => string.Equals(Convert.ToString(i.DataValue), Convert.ToString(e.Value), StringComparison.Ordinal));
                if (item != null)
                {
                    e.Value = item.DisplayText;
                    e.FormattingApplied = true;
                }
            };
        }

        /// <summary>Sizes the column to its values (and its header where includeHeader is true).</summary>
        public void PerformAutoSize(PerformAutoSizeType type, bool includeHeader)
        {
            this.Column.DataGridView?.AutoResizeColumn(this.Column.Index, includeHeader ? DataGridViewAutoSizeColumnMode.AllCells : DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
        }

        /// <summary>Whether the column's cells can be edited: ReadOnly locks them, AllowEdit opens them.</summary>
        public Activation CellActivation
        {
            get => this.Column.ReadOnly ? Activation.ReadOnly : Activation.AllowEdit;
            set
            {
                OpenForEdit(this.Column.DataGridView, value);
                this.Column.ReadOnly = value == Activation.ReadOnly;
            }
        }

        /// <summary>A grid shown read-only opens for edits where a column or cell allows them: its other columns stay
        /// locked.</summary>
        internal static void OpenForEdit(DataGridView grid, Activation activation)
        {
            if (grid == null || activation != Activation.AllowEdit || !grid.ReadOnly)
            {
                return;
            }

            grid.ReadOnly = false;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.ReadOnly = true;
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<DataGridViewColumn, Settings> ColumnSettings =
            new System.Runtime.CompilerServices.ConditionalWeakTable<DataGridViewColumn, Settings>();

        private Settings Kept => ColumnSettings.GetOrCreateValue(this.Column);

        /// <summary>How the column edits and shows its values (kept with the column).</summary>
        public GridColumnStyle ColumnStyle
        {
            get => this.Kept.Style;
            set => this.Kept.Style = value;
        }

        /// <summary>Compares two cells (GridCell) of the column when the grid sorts by it.</summary>
        public System.Collections.IComparer SortComparer
        {
            get => this.Kept.SortComparer;
            set => this.Kept.SortComparer = value;
        }

        /// <summary>Tells whether a cell of the column matches a search text (the grid's simple search).</summary>
        public AbstractGridCellTextComparer GridCellTextComparer
        {
            get => this.Kept.TextComparer;
            set => this.Kept.TextComparer = value;
        }

        private sealed class Settings
        {
            public GridColumnStyle Style;
            public System.Collections.IComparer SortComparer;
            public AbstractGridCellTextComparer TextComparer;
        }

        /// <summary>The number of text lines of the column header.</summary>
        public int ColHeaderLines
        {
            get => this.Column.HeaderCell.Style.WrapMode == DataGridViewTriState.True ? 2 : 1;
            set => this.Column.HeaderCell.Style.WrapMode = value > 1 ? DataGridViewTriState.True : DataGridViewTriState.False;
        }
    }
}
