// Stand-in for the vendor framework's grid row: a row of the grid, its bound object and its look.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Drawing;
    using System.Reflection.Emit;
    using System.Windows.Forms;

    public class GridRow
    {
        internal GridRow(DataGridViewRow row)
        {
            this.Row = row;
        }

        internal DataGridViewRow Row { get; }

        /// <summary>The row's cells in column order.</summary>
        public IList<GridCell> GridCells => this.Row.Cells.Cast<DataGridViewCell>().Select(c => new GridCell(c)).ToList();

        /// <summary>The row's position in the grid.</summary>
        public int Index => this.Row.Index;

        /// <summary>Makes the row the grid's active one (its first visible cell the current cell).</summary>
        public void Activate()
        {
            var cell = this.Row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (cell != null && this.Row.DataGridView != null)
            {
                this.Row.DataGridView.CurrentCell = cell;
            }
        }

        /// <summary>Shows or hides the row, also the row of the data source's current position (the grid's current
        /// row): WinForms hides that one only while the binding is suspended, Mono's row refuses it even then, so the
        /// band's own setter hides it there.</summary>
        public bool Visible
        {
            get => this.Row.Visible;
            set
            {
                var grid = this.Row.DataGridView;
                var position = value || grid?.DataSource == null || grid.BindingContext == null ? null : grid.BindingContext[grid.DataSource, grid.DataMember];
                if (position == null || position.Position != this.Row.Index)
                {
                    this.Row.Visible = value;
                    return;
                }

                if (grid.CurrentRow == this.Row)
                {
                    grid.CurrentCell = null;
                }

                position.SuspendBinding();
                SetBandVisible(this.Row, false);
                position.ResumeBinding();
                grid.Invalidate();
            }
        }

        /// <summary>DataGridViewBand's Visible setter, called on a row without the row's own override.</summary>
        private static readonly Action<DataGridViewBand, bool> SetBandVisible = BandVisibleSetter();

        private static Action<DataGridViewBand, bool> BandVisibleSetter()
        {
            var method = new DynamicMethod("SetBandVisible", null, new[] { typeof(DataGridViewBand), typeof(bool) }, typeof(GridRow).Module, true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(DataGridViewBand).GetProperty(nameof(DataGridViewBand.Visible)).GetSetMethod());
            il.Emit(OpCodes.Ret);
            return (Action<DataGridViewBand, bool>)method.CreateDelegate(typeof(Action<DataGridViewBand, bool>));
        }

        public bool Selected
        {
            get => this.Row.Selected;
            set => this.Row.Selected = value;
        }

        /// <summary>The object the row shows (a DataRowView for a table).</summary>
        public object BindedObject => this.Row.DataBoundItem;

        /// <summary>The object the row shows, a table row's DataRow in place of its view.</summary>
        public object ResolvedBindedObject => this.Row.DataBoundItem is DataRowView view ? view.Row : this.Row.DataBoundItem;

        public bool Bold
        {
            get => this.Row.DefaultCellStyle.Font?.Bold ?? false;
            set
            {
                var font = this.Row.DataGridView?.Font ?? Control.DefaultFont;
                this.Row.DefaultCellStyle.Font = new Font(font, value ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>A row of data (the stand-in grid has no group-by or new-row rows among its rows).</summary>
        public bool IsDataRow => !this.Row.IsNewRow && this.Row.Index >= 0;

        /// <summary>Disabled rows are read-only and greyed.</summary>
        public Activation Activation
        {
            get => this.Row.ReadOnly ? Activation.Disabled : Activation.AllowEdit;
            set
            {
                this.Row.ReadOnly = value != Activation.AllowEdit;
                this.Row.DefaultCellStyle.ForeColor = value == Activation.Disabled ? SystemColors.GrayText : Color.Empty;
            }
        }

        /// <summary>The value of the row's cell in the column.</summary>
        public object GetCellValue(GridColumn column) => column == null ? null : this.Row.Cells[column.Column.Index].Value;
    }
}
