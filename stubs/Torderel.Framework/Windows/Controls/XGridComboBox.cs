// Stand-in for the vendor framework's grid combo box: a combo box over a data source (DisplayMember shown,
// ValueMember as SelectedValue) whose drop-down list is also offered as a grid (DropDownControl: one row per entry,
// the active row the selected entry); BeforeShowDropDown is raised before the list opens.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class XGridComboBox : ComboBox
    {
        private readonly ExtendedGrid dropDownControl = new ExtendedGrid();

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
