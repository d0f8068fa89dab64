// Stand-in for the vendor framework's grid combo box: a drop-down over a data source (ValueMember as SelectedValue) whose
// entries show the display members joined by a separator; its list is also offered as a grid (DropDownControl).
// Controls[0] is the drop-down button, Controls[1] the box itself.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class ExtendedGridComboBox : UserControl, IExtendedDflContext
    {
        private readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
        private readonly Button dropDownButton = new Button { Dock = DockStyle.Right, Width = 18, Text = "▾", TabStop = false };
        private readonly ExtendedGrid dropDownControl = new ExtendedGrid();
        private string[] displayMembers;
        private string displaySeparator = string.Empty;

        public ExtendedGridComboBox()
        {
            this.Controls.Add(this.dropDownButton);
            this.Controls.Add(this.box);
            this.Height = this.box.Height;
            this.dropDownButton.Click += (sender, e) => this.box.DroppedDown = true;
            this.box.DropDown += (sender, e) =>
            {
                var args = new CancelEventArgs();
                this.BeforeShowDropDown?.Invoke(this, args);
                if (args.Cancel)
                {
                    this.box.DroppedDown = false;
                }
            };
            this.box.SelectedIndexChanged += (sender, e) => this.SelectedItemChanged?.Invoke(this, e);
            this.box.SelectedIndexChanged += (sender, e) => this.SelectedValueChanged?.Invoke(this, e);
            this.box.Format += (sender, e) =>
            {
                if (this.displayMembers != null && e.ListItem != null)
                {
                    e.Value = string.Join(this.displaySeparator, this.displayMembers.Select(m => Convert.ToString(TypeDescriptor.GetProperties(e.ListItem)[m]?.GetValue(e.ListItem))));
                }
            };
        }

        /// <summary>The drop-down grid binds its list in the combo box's binding context.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            this.dropDownControl.BindingContext = this.BindingContext;
        }

        /// <summary>Raised when the selected entry changed.</summary>
        public event EventHandler SelectedItemChanged;

        /// <summary>Raised when the value of the selected entry changed (a binding of SelectedValue follows it).</summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>Raised before the drop-down opens; cancelling keeps it closed.</summary>
        public event CancelEventHandler BeforeShowDropDown;

        /// <summary>Whether typed text completes to an entry (kept; the stand-in box is a drop-down list).</summary>
        public bool AutoComplete { get; set; }

        /// <summary>Whether the box also takes text that is no entry (kept; the stand-in box is a drop-down list).</summary>
        public bool NavigatorMode { get; set; }

        /// <summary>Whether the drop-down grid shows its column headers.</summary>
        public bool ColumnHeadersVisible
        {
            get => this.columnHeadersVisible;
            set
            {
                this.columnHeadersVisible = value;
                this.dropDownControl.SetAllColumnHeadersVisible(value);
            }
        }

        private bool columnHeadersVisible = true;

        /// <summary>Which columns typed text is looked up in where no search columns are named.</summary>
        public SearchColumnsOption SearchColumnsOption { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExtendedGrid DropDownControl => this.dropDownControl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get => this.box.DataSource;
            set
            {
                this.box.DataSource = value;
                this.dropDownControl.DataSource = value;
            }
        }

        /// <summary>The member that is an entry's value, read from the entry itself (see DisplayMember).</summary>
        public string ValueMember { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get => this.ValueOf(this.box.SelectedItem);
            set
            {
                // Each entry's value is read from the entry itself: the pick lists hold entries of several classes
                // (an empty first entry and the records), which one property descriptor of the first entry cannot read.
                this.box.SelectedIndex = value == null ? -1 : Enumerable.Range(0, this.box.Items.Count).Where(i => Equals(this.ValueOf(this.box.Items[i]), value)).DefaultIfEmpty(-1).First();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get => this.box.SelectedItem;
            set => this.box.SelectedItem = value;
        }

        private object ValueOf(object item)
            => item == null || string.IsNullOrEmpty(this.ValueMember) ? item : TypeDescriptor.GetProperties(item)[this.ValueMember]?.GetValue(item);

        /// <summary>The grid row of the selected entry.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridRow SelectedRow
        {
            get => this.dropDownControl.GetRows(0).FirstOrDefault(r => r.BindedObject != null && Equals(r.BindedObject, this.box.SelectedItem));
            set => this.box.SelectedItem = value?.BindedObject;
        }

        /// <summary>The member each entry shows, read from the entry itself (see SelectedValue; the box's own
        /// DisplayMember would read every entry through the first one's property under Mono).</summary>
        public string DisplayMember
        {
            get => this.displayMembers?.FirstOrDefault() ?? string.Empty;
            set => this.SetDisplayMembers(string.IsNullOrEmpty(value) ? null : new[] { value }, this.displaySeparator);
        }

        public ComboBoxStyle DropDownStyle
        {
            get => this.box.DropDownStyle;
            set => this.box.DropDownStyle = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Torderel.Framework.WorkItemModel.WorkItem OwnerWorkItem { get; set; }

        /// <summary>Whether the drop-down grid sizes its columns when it opens.</summary>
        public bool PerformColumnsAutoResizeOnDropDown { get; set; }

        /// <summary>The columns typed text is looked up in.</summary>
        public string[] SearchColumns { get; private set; }

        /// <summary>Shows each entry as the values of the given members, joined by the separator.</summary>
        public void SetDisplayMembers(string[] members, string separator)
        {
            this.displayMembers = members;
            this.displaySeparator = separator ?? string.Empty;
            this.box.Refresh();
        }

        /// <summary>Whether the list offers a row for a new entry (kept).</summary>
        public bool AddNewRow { get; set; }

        /// <summary>The text the box shows while nothing is entered.</summary>
        public string InputPrompt { get; set; }

        /// <summary>Whether the box shows its input prompt (its text is the prompt, in any case), i.e. nothing is entered.</summary>
        public bool HasInputPrompt() => !string.IsNullOrEmpty(this.InputPrompt) && string.Equals(this.Text, this.InputPrompt, System.StringComparison.OrdinalIgnoreCase);

        public void SetSearchColumns(params string[] columns)
        {
            this.SearchColumns = columns;
        }
    }
}
