// Stand-in for the vendor framework's grid combo box: a combo box over a data source (DisplayMember shown,
// ValueMember as SelectedValue) whose drop-down list is also offered as a grid (DropDownControl: one row per entry,
// the active row the selected entry); BeforeShowDropDown is raised before the list opens. Entries inserted into or
// removed from the data source leave the selected entry selected, as the vendor's combo box keeps it (raising no
// selection change: the user chose nothing).
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class XGridComboBox : ComboBox
    {
        private readonly ExtendedGrid dropDownControl = new ExtendedGrid();
        private object selectedEntry;
        private bool listChanging;

        public XGridComboBox()
        {
            this.DropDown += (sender, e) => this.BeforeShowDropDown?.Invoke(this, new CancelEventArgs());
            this.SelectedIndexChanged += (sender, e) => this.SyncActiveRow();
        }

        public event CancelEventHandler BeforeShowDropDown;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExtendedGrid DropDownControl => this.dropDownControl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkItem OwnerWorkItem { get; set; }

        public string DataMember { get; set; }

        /// <summary>The entries; a list's changes are first marked here, so that the combo box's own handling of them
        /// raises no selection change of its own.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get => base.DataSource;
            set
            {
                if (base.DataSource is IBindingList old)
                {
                    old.ListChanged -= this.OnListChanging;
                    old.ListChanged -= this.OnListChanged;
                }

                var list = value as IBindingList;
                if (list != null)
                {
                    list.ListChanged += this.OnListChanging;
                }

                base.DataSource = value;
                if (list != null)
                {
                    list.ListChanged += this.OnListChanged;
                }
            }
        }

        public bool AutoComplete
        {
            get => this.AutoCompleteMode != AutoCompleteMode.None;
            set
            {
                this.AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
                this.AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
            }
        }

        public bool DontSetFocusIntoTextBox { get; set; }

        public bool PerformColumnsAutoResizeOnDropDown { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridRow SelectedRow
        {
            get => this.dropDownControl.ActiveRow;
            set
            {
                if (value?.BindedObject != null)
                {
                    this.SelectedItem = value.BindedObject;
                }
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            this.dropDownControl.DataSource = this.DataSource;
            this.SyncActiveRow();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!this.listChanging)
            {
                this.selectedEntry = this.SelectedItem;
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (!this.listChanging)
            {
                base.OnSelectedValueChanged(e);
            }
        }

        private void OnListChanging(object sender, ListChangedEventArgs e) => this.listChanging = true;

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.selectedEntry != null && ((IList)sender).Contains(this.selectedEntry) && this.SelectedItem != this.selectedEntry)
            {
                this.SelectedItem = this.selectedEntry;
                this.SyncActiveRow();
            }

            this.listChanging = false;
        }

        private void SyncActiveRow()
        {
            foreach (var row in this.dropDownControl.GetRows(0))
            {
                if (row.BindedObject != null && Equals(row.BindedObject, this.SelectedItem))
                {
                    this.dropDownControl.ActiveRow = row;
                    return;
                }
            }
        }
    }
}
