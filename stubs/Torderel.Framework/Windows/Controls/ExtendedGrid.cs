// Stand-in for the vendor framework's grid: a WinForms DataGridView over the data source (one band: band 0) with
// row selection (SelectionChanged), grouping columns (sorted first), auto-sizing, prompts for no data, and the context
// menu of the command bar template BodyContextMenuKey, whose items run the actions of the owner work item.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.CommandBars;
    using Torderel.Framework.WorkItemModel;

    public class ExtendedGrid : UserControl, IExtendedDflContext
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            RowHeadersVisible = false,
            AutoGenerateColumns = true,
        };

        private string bodyContextMenuKey;

        public ExtendedGrid()
        {
            this.Controls.Add(this.grid);
            this.grid.SelectionChanged += (sender, e) => this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(new GridSelection(this.grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => new GridRow(r)).ToList())));
            this.grid.DataBindingComplete += (sender, e) =>
            {
                this.ShowPrompt();
                if (!this.allowSort)
                {
                    this.ApplySortMode();
                }
            };
            this.grid.CurrentCellChanged += (sender, e) =>
            {
                if (this.grid.CurrentCell != null)
                {
                    this.AfterCellActivate?.Invoke(this, new CellActivateEventArgs(new GridCell(this.grid.CurrentCell)));
                }
            };
            this.grid.KeyDown += (sender, e) => this.KeyDown?.Invoke(this, e);
            this.grid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    this.DoubleClickSelectedRow?.Invoke(this, new DoubleClickEventArgs(new GridRow(this.grid.Rows[e.RowIndex])));
                }
            };
            this.grid.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter && this.grid.CurrentRow != null)
                {
                    e.Handled = true;
                    this.KeyCodeEnterSelectedRow?.Invoke(this, new KeyCodeEnterEventArgs(new GridRow(this.grid.CurrentRow)));
                }
            };
            this.grid.CellMouseDown += (sender, e) =>
            {
                // A right click selects the clicked row first (unless it is already among the selected ones).
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !this.grid.Rows[e.RowIndex].Selected)
                {
                    this.grid.ClearSelection();
                    this.grid.Rows[e.RowIndex].Selected = true;
                }
            };
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>A cell became the active one (by click, key or a row's Activate).</summary>
        public event EventHandler<CellActivateEventArgs> AfterCellActivate;

        private bool allowSort = true;

        /// <summary>Whether the columns sort on a header click; off, the rows stay in the data source's order.</summary>
        public bool AllowSort
        {
            get => this.allowSort;
            set
            {
                this.allowSort = value;
                this.ApplySortMode();
            }
        }

        private void ApplySortMode()
        {
            foreach (DataGridViewColumn column in this.grid.Columns)
            {
                column.SortMode = this.allowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>Shows or hides the column headers of the band (the stand-in grid has band 0 only).</summary>
        public void SetColumnHeadersVisible(int band, bool visible)
        {
            this.grid.ColumnHeadersVisible = visible;
        }

        /// <summary>Whether the grid shows its first band only (kept; the stand-in grid has one band).</summary>
        public bool SingleBand { get; set; }

        /// <summary>Whether the grouping columns show (kept; the stand-in grid groups by sorting).</summary>
        public bool ShowGroupByColumns { get; set; }

        /// <summary>Whether grouping rows offer a context menu (kept; the stand-in grid has no grouping rows).</summary>
        public bool ShowContextMenuGroupByRows { get; set; }

        /// <summary>A row was double-clicked.</summary>
        public event EventHandler<DoubleClickEventArgs> DoubleClickSelectedRow;

        /// <summary>Enter was pressed on the current row.</summary>
        public event EventHandler<KeyCodeEnterEventArgs> KeyCodeEnterSelectedRow;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get => this.grid.DataSource;
            set
            {
                this.grid.DataSource = value;
                this.grid.ClearSelection(); // the vendor's grid selects no row by itself (DataGridView marks its first one)
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkItem OwnerWorkItem { get; set; }

        private ICommandBarHost commandBarHost = new CommandBarHost();

        /// <summary>The host of the grid's menus; set to null (as the designer does), the grid keeps its own.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICommandBarHost CommandBarHost
        {
            get => this.commandBarHost;
            set => this.commandBarHost = value ?? this.commandBarHost;
        }

        public string BodyContextMenuKey
        {
            get => this.bodyContextMenuKey;
            set
            {
                this.bodyContextMenuKey = value;
                this.grid.ContextMenuStrip = value == null ? null : (this.CommandBarHost as CommandBarHost)?.CreateContextMenu(value, this.OwnerWorkItem);
            }
        }

        public string HeaderContextMenuKey { get; set; }

        public string GroupByRowContextMenuKey { get; set; }

        public bool MultiSelect
        {
            get => this.grid.MultiSelect;
            set => this.grid.MultiSelect = value;
        }

        public string NoDataPrompt { get; set; }

        public string InputDataPrompt { get; set; }

        public string Key { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ActiveCell { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridRow ActiveRow
        {
            get => this.grid.CurrentRow == null ? null : new GridRow(this.grid.CurrentRow);
            set
            {
                if (value != null)
                {
                    this.grid.CurrentCell = value.Row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                }
            }
        }

        public AlphaNumericComparisonMode AlphaNumericComparisonMode { get; set; }

        public CalcFrequency CalcFrequency { get; set; }

        public bool DeferredCalculationsEnabled { get; set; }

        public bool UseCalcManager { get; set; }

        public object DefaultSettings { get; set; }

        public string DefaultSettingsContextKey { get; set; }

        public object GotoSearchStrategy { get; set; }

        private ISimpleSearchProvider simpleSearchProvider;

        /// <summary>What runs the simple search over the grid: at first the grid's own (it filters the rows), null for
        /// none.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISimpleSearchProvider SimpleSearchProvider
        {
            get => this.simpleSearchProvider ?? (this.simpleSearchProvider = new RowFilter(this));
            set => this.simpleSearchProvider = value ?? new RowFilter(this);
        }

        /// <summary>The grid's own search: shows the rows whose text in one of the columns (keys; all visible columns
        /// where none are given) matches the filter text, by the column's cell text comparer where it has one, else
        /// by containing it (case ignored); an empty filter shows every row.</summary>
        public void SimpleSearch(string filterText, string[] columnKeys)
        {
            var columns = this.GetColumns().Where(c => columnKeys == null || columnKeys.Length == 0 ? c.Visible : columnKeys.Contains(c.Key)).ToList();
            // WinForms cannot hide the row of the data source's current position: the position moves to the first
            // matching row first (where none matches, that one row stays shown).
            var shown = this.grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r, r => string.IsNullOrEmpty(filterText) || columns.Any(c => Matches(c, r.Cells[c.Column.Index], filterText)));
            var position = this.grid.DataSource == null || this.grid.BindingContext == null ? null : this.grid.BindingContext[this.grid.DataSource, this.grid.DataMember];
            var first = shown.Where(r => r.Value).Select(r => r.Key).FirstOrDefault();
            this.grid.CurrentCell = null;
            if (position != null && first != null && first.Index < position.Count)
            {
                position.Position = first.Index;
            }

            foreach (var row in shown)
            {
                row.Key.Visible = row.Value || (position != null && position.Position == row.Key.Index);
            }
        }

        private static bool Matches(GridColumn column, DataGridViewCell cell, string filterText)
        {
            if (column.GridCellTextComparer != null)
            {
                return column.GridCellTextComparer.Compare(new GridCell(cell), filterText).IsMatch;
            }

            return Convert.ToString(cell.FormattedValue ?? cell.Value).IndexOf(filterText, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private sealed class RowFilter : ISimpleSearchProvider
        {
            private readonly ExtendedGrid owner;

            public RowFilter(ExtendedGrid owner)
            {
                this.owner = owner;
            }

            public event SimpleSearchReadDataEventHandler SimpleSearchReadData;

            public void ResetFilter() => this.owner.SimpleSearch(null, null);

            public void SimpleSearch(string filterText, ColumnInfo[] searchColumns, bool hideChildRows)
                => this.owner.SimpleSearch(this.SimpleSearchReadData?.Invoke(this, filterText) ?? filterText, searchColumns?.Select(c => c.Key).ToArray());

            public void SimpleSearch(string filterText, string[] columnKeys)
                => this.owner.SimpleSearch(this.SimpleSearchReadData?.Invoke(this, filterText) ?? filterText, columnKeys);
        }

        private int updates;

        /// <summary>Stops drawing the grid until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            if (this.updates++ == 0)
            {
                this.grid.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (this.updates > 0 && --this.updates == 0)
            {
                this.grid.ResumeLayout();
                this.grid.Invalidate();
            }
        }

        /// <summary>Whether the grid has stopped following its data source's current row (SuspendRowSynchronization).</summary>
        public bool RowSynchronizationSuspended { get; private set; }

        public void SuspendRowSynchronization() => this.RowSynchronizationSuspended = true;

        public void ResumeRowSynchronization() => this.RowSynchronizationSuspended = false;

        public string DataMember
        {
            get => this.grid.DataMember;
            set => this.grid.DataMember = value;
        }

        public bool GridSettingsChanged { get; set; }

        public object UniversalLayoutGridSettings { get; set; }

        public object UniversalLayoutGridSettingsContext { get; set; }

        public bool PrintTorderelIcon { get; set; }

        public bool PrintFooter { get; set; }

        public bool PrintHeader { get; set; }

        public bool PrintOrientationLandscape { get; set; }

        public bool ResetColumnCaption { get; set; }

        public bool UseDefaultColors { get; set; }

        public AddNewRowArea AddNewRowArea { get; set; }

        public bool AllowColMoving
        {
            get => this.grid.AllowUserToOrderColumns;
            set => this.grid.AllowUserToOrderColumns = value;
        }

        public bool AllowGroupBy { get; set; }

        public string ClipboardCaption { get; set; }

        public DataSourceChangedOptions DataSourceChangedOption { get; set; }

        /// <summary>Sorts the rows again by the column they are sorted by (the stand-in grid has one band).</summary>
        public void RefreshSort() => this.RefreshSort(0);

        public void RefreshSort(int band)
        {
            if (this.grid.SortedColumn != null && this.grid.SortOrder != SortOrder.None)
            {
                this.grid.Sort(this.grid.SortedColumn, this.grid.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
        }

        /// <summary>The stand-in grid shows its rows flat (no child bands), so every row is already expanded.</summary>
        public void ExpandAll()
        {
            this.grid.Refresh();
        }

        public void SetAllColumnHeadersVisible(bool visible) => this.grid.ColumnHeadersVisible = visible;

        /// <summary>The grid never edits here; the setting is kept.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Whether rows are selected.</summary>
        public bool HasSelectedData => this.grid.SelectedRows.Count > 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue { get; set; }

        public string ValueMember { get; set; }

        public bool PerformAutoSizeIncludeHeaders { get; set; }

        public PerformAutoSizeType PerformAutoSizeType { get; set; }

        public AutoFitStyle AutoFitStyle
        {
            get => this.grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? AutoFitStyle.ResizeAllColumns : AutoFitStyle.None;
            set => this.grid.AutoSizeColumnsMode = value == AutoFitStyle.None ? DataGridViewAutoSizeColumnsMode.None : DataGridViewAutoSizeColumnsMode.Fill;
        }

        public IList<GridRow> GetRows() => this.GetRows(0);

        public IList<GridRow> GetRows(int band) => this.grid.Rows.Cast<DataGridViewRow>().Select(r => new GridRow(r)).ToList();

        public GridRow GetActiveRow(int band) => this.ActiveRow;

        public IList<GridColumn> GetColumns(int band) => this.grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => new GridColumn(c)).ToList();

        public IList<GridColumn> GetColumns() => this.GetColumns(0);

        public GridColumn GetColumn(int band, int index) => this.GetColumns(band).ElementAt(index);

        /// <summary>The column of the key, matched without regard to case as the vendor's grid does ("GUID" finds Guid).</summary>
        public GridColumn GetColumn(int band, string key) => this.GetColumns(band).FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Groups band 0 by the named columns: the rows are sorted by the first of them.</summary>
        public void AddGroupByColumns(int band, IEnumerable<string> columns)
        {
            var first = columns?.FirstOrDefault();
            var column = first == null ? null : this.grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == first || c.Name == first);
            if (column != null && this.grid.DataSource != null)
            {
                this.grid.Sort(column, ListSortDirection.Ascending);
            }
        }

        /// <summary>Sorts band 0 by the first of the named columns, where the data source can be sorted.</summary>
        public void AddSortedColumns(int band, params string[] columns)
        {
            var first = columns?.FirstOrDefault();
            var column = first == null ? null : this.grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == first || c.Name == first);
            if (column != null && (this.grid.DataSource as IBindingList ?? (this.grid.DataSource as IListSource)?.GetList() as IBindingList)?.SupportsSorting == true)
            {
                this.grid.Sort(column, ListSortDirection.Ascending);
            }
        }

        /// <summary>Sorts band 0 by the first request: by its column's sort comparer (over the column's cells) where the
        /// grid holds its own rows, else by the values where the data source can be sorted.</summary>
        public void AddSortedColumns(int band, params ColumnSort[] columns)
        {
            var first = columns?.FirstOrDefault();
            var column = first == null ? null : this.GetColumn(band, first.Key);
            if (column == null)
            {
                return;
            }

            var direction = first.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            if (this.grid.DataSource == null && column.SortComparer != null)
            {
                var comparer = column.SortComparer;
                var index = column.Column.Index;
                var sign = first.Descending ? -1 : 1;
                this.grid.Sort(new RowComparer((x, y) => sign * comparer.Compare(new GridCell(x.Cells[index]), new GridCell(y.Cells[index]))));
            }
            else if ((this.grid.DataSource as IBindingList ?? (this.grid.DataSource as IListSource)?.GetList() as IBindingList ?? (this.grid.DataSource as BindingSource))?.SupportsSorting == true)
            {
                this.grid.Sort(column.Column, direction);
            }
        }

        private sealed class RowComparer : System.Collections.IComparer
        {
            private readonly Func<DataGridViewRow, DataGridViewRow, int> compare;

            public RowComparer(Func<DataGridViewRow, DataGridViewRow, int> compare)
            {
                this.compare = compare;
            }

            public int Compare(object x, object y) => this.compare((DataGridViewRow)x, (DataGridViewRow)y);
        }

        public GridSelectionMode SelectionMode
        {
            get => this.grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? GridSelectionMode.Row : GridSelectionMode.Cell;
            set => this.grid.SelectionMode = value == GridSelectionMode.Row ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
        }

        /// <summary>How sorted columns are marked (kept; the stand-in grid shows WinForms' sort glyph).</summary>
        public SortedColumnsEffect SortedColumnsEffect { get; set; }

        /// <summary>Whether the column headers offer a context menu (kept; the stand-in grid's headers have none).</summary>
        public bool ShowContextMenuHeaders { get; set; }

        /// <summary>Raised for a key pressed in the grid.</summary>
        public new event EventHandler<KeyEventArgs> KeyDown;

        /// <summary>Whether the columns format themselves from their data types (kept; the stand-in grid does so anyway).</summary>
        public bool AutoColumnFormatting { get; set; }

        /// <summary>Whether an empty grid shows its no-data prompt.</summary>
        public bool ShowNoDataPrompt { get; set; } = true;

        /// <summary>Prints the grid as shown (one page, drawn from the control) on the default printer.</summary>
        public void Print(object printDocument, object printSettings, GridPrintMode printMode)
        {
            using (var image = new System.Drawing.Bitmap(Math.Max(1, this.grid.Width), Math.Max(1, this.grid.Height)))
            using (var document = new System.Drawing.Printing.PrintDocument())
            {
                this.grid.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(image, e.MarginBounds.Location);
                document.Print();
            }
        }

        public void PerformAutoSize(int band)
        {
            this.grid.AutoResizeColumns(this.PerformAutoSizeIncludeHeaders ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader);
        }

        private void ShowPrompt()
        {
            this.grid.BackgroundColor = this.grid.Rows.Count == 0 ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window;
        }

        /// <summary>The selected rows, in their order in the grid.</summary>
        public GridSelection Selection => new GridSelection(this.grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => new GridRow(r)).ToList());

        /// <summary>Whether the area for grouping columns shows (kept; the stand-in grid groups by sorting).</summary>
        public bool GroupByBoxVisible { get; set; }
    
        /// <summary>Whether the filter row shows (the stand-in grid has none; as in the real grid it counts as the
        /// first visible row while shown).</summary>
        public bool FilterVisible { get; set; }

        public bool IsCustomFilterDialogAvailable { get; set; }

        /// <summary>The number of bands: one while the grid has data.</summary>
        public int BandsCount => this.grid.DataSource == null ? 0 : 1;

        public IList<GridRow> GetVisibleRows(int band) => this.grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => new GridRow(r)).ToList();

        public int VisibleDataRowCount => this.GetVisibleRows(0).Count;

        public GridRow GetFirstVisibleRow() => this.GetVisibleRows(0).FirstOrDefault();

        /// <summary>The visible row at the index, the filter row (while shown) being index 0.</summary>
        public GridRow GetRowAtVisibleIndex(int index)
        {
            var rows = this.GetVisibleRows(0);
            var dataIndex = this.FilterVisible ? index - 1 : index;
            return dataIndex >= 0 && dataIndex < rows.Count ? rows[dataIndex] : null;
        }

        /// <summary>The stand-in grid keeps no filter-row filters, so there is none to clear.</summary>
        public void ClearAllFilterRowFilters()
        {
        }

        /// <summary>Shows the prompt text over the grid (an empty grid's background text).</summary>
        public void ShowPrompt(PromptTypes promptType, string text)
        {
            this.PromptText = text ?? (promptType == PromptTypes.NoData ? this.NoDataPrompt : this.InputDataPrompt);
            this.grid.Invalidate();
        }

        /// <summary>The prompt last shown.</summary>
        public string PromptText { get; private set; }

        public void PerformAutoSize(int band, PerformAutoSizeType type, bool includeHeaders)
        {
            this.PerformAutoSizeIncludeHeaders = includeHeaders;
            this.PerformAutoSizeType = type;
            this.PerformAutoSize(band);
        }
    }
}
