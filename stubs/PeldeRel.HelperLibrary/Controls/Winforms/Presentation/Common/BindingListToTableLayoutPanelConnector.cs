// Stand-in for the helper library's list-to-panel connector: keeps one row control per item of a binding list in a
// table layout panel (made by the create callback, refreshed by the update callback when the item changes, released
// by the dispose callback when the item goes), in the list's order, each row as high as its control.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BindingListToTableLayoutPanelConnector<TItem, TControl> : IDisposable
        where TControl : Control
    {
        private readonly TableLayoutPanel panel;
        private readonly Func<TItem, TControl> create;
        private readonly Action<TControl> dispose;
        private readonly Action<TItem, TControl> update;
        private readonly List<TControl> controls = new List<TControl>();
        private readonly Control noItems;
        private BindingList<TItem> items;

        /// <summary>With a control shown in the panel in place of the rows while the list is empty.</summary>
        public BindingListToTableLayoutPanelConnector(TableLayoutPanel panel, Func<TItem, TControl> create, Action<TControl> dispose, Action<TItem, TControl> update, Control noItems)
            : this(panel, create, dispose, update)
        {
            this.noItems = noItems;
        }

        public BindingListToTableLayoutPanelConnector(TableLayoutPanel panel, Func<TItem, TControl> create, Action<TControl> dispose, Action<TItem, TControl> update)
        {
            this.panel = panel;
            this.create = create;
            this.dispose = dispose;
            this.update = update;
        }

        public BindingList<TItem> Items
        {
            get => this.items;
            set
            {
                if (this.items != null)
                {
                    this.items.ListChanged -= this.OnListChanged;
                }

                this.items = value;
                if (this.items != null)
                {
                    this.items.ListChanged += this.OnListChanged;
                }

                this.Rebuild();
            }
        }

        public void Dispose()
        {
            this.Items = null;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.panel.InvokeRequired)
            {
                this.panel.Invoke((MethodInvoker)(() => this.OnListChanged(sender, e)));
                return;
            }

            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < this.controls.Count)
            {
                this.update(this.items[e.NewIndex], this.controls[e.NewIndex]);
                return;
            }

            this.Rebuild();
        }

        private void Rebuild()
        {
            if (this.panel.InvokeRequired)
            {
                // a list handed over on another thread (a binding that reads its view model again): rows made there get
                // no paint and no click under Mono; laid out before the caller goes on (and fills the list again)
                this.panel.Invoke((MethodInvoker)this.Rebuild);
                return;
            }

            this.panel.SuspendLayout();
            foreach (var control in this.controls)
            {
                this.panel.Controls.Remove(control);
                this.dispose(control);
            }

            this.controls.Clear();
            this.panel.RowStyles.Clear();
            this.panel.RowCount = 0;
            if (this.items != null)
            {
                foreach (var item in this.items)
                {
                    var control = this.create(item);
                    this.update(item, control);
                    this.panel.RowCount++;
                    this.panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    this.panel.Controls.Add(control, 0, this.panel.RowCount - 1);
                    this.controls.Add(control);
                }
            }

            if (this.noItems != null)
            {
                this.panel.Controls.Remove(this.noItems);
                if (this.controls.Count == 0)
                {
                    this.panel.RowCount++;
                    this.panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    this.panel.Controls.Add(this.noItems, 0, this.panel.RowCount - 1);
                }
            }

            this.panel.RowCount++;
            this.panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F)); // an empty last row takes the room beyond the rows (Mono gives it to the last row not sized Absolute)
            this.panel.ResumeLayout();
        }
    }
}
