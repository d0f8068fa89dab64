// Stand-in for the helper library's navigation pane: one header per category with the active category's entries as
// buttons below (a disabled one greyed). Clicking an entry or a category's header raises SelectionChanging (which may cancel) and then
// SelectionChanged (a header's with no entry); setting Selection to another category or one of its entries marks it
// and raises SelectionChanged, so its page is shown; a selection set by a SelectionChanged handler (the page it shows
// instead, the entry it keeps marked) is only marked.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using Torderel.Framework.WorkItemModel;

    public class NavigationControl : UserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private BindingList<NavigationCategory> categories;
        private NavigationSelection selection;
        private bool raising;

        public NavigationControl()
        {
            this.Controls.Add(this.panel);
            this.Width = 230;
        }

        public event CancelEventHandler SelectionChanging;

        public event EventHandler<NavigationSelectionEventArgs> SelectionChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkItem WorkItem { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<NavigationCategory> NavigationCategories
        {
            get => this.categories ?? (this.categories = new BindingList<NavigationCategory>());
            set
            {
                if (this.categories != null)
                {
                    this.categories.ListChanged -= this.OnListChanged;
                }

                this.categories = value;
                if (this.categories != null)
                {
                    this.categories.ListChanged += this.OnListChanged;
                }

                this.Rebuild();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigationSelection Selection
        {
            get => this.selection;
            set
            {
                var changed = value?.Category != null && (value.Category != this.selection?.Category || value.Entry != this.selection?.Entry);
                changed &= value?.Entry == null || this.NavigationCategories.Any(c => c.Key == value.Category && c.Items != null && c.Items.Any(i => i.Key == value.Entry)); // a page that is no entry of the pane (a progress view) its caller shows
                this.selection = value;
                this.Rebuild();
                if (changed && !this.raising)
                {
                    this.Raise(value);
                }
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) => this.Rebuild();

        private void Rebuild()
        {
            this.panel.SuspendLayout();
            foreach (Control control in this.panel.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }

            this.panel.Controls.Clear();
            foreach (var category in this.NavigationCategories)
            {
                var header = new LinkLabel { Text = category.Text, AutoSize = true, Enabled = category.Enabled, Font = new Font(this.Font, FontStyle.Bold), LinkColor = TorderelColors.Petrol, LinkBehavior = LinkBehavior.HoverUnderline, Tag = category };
                var opened = new NavigationSelection { Category = category.Key };
                header.LinkClicked += (sender, e) => this.Select(opened);
                this.panel.Controls.Add(header);
                if (category.Items == null)
                {
                    continue;
                }

                category.Items.ListChanged -= this.OnListChanged;
                category.Items.ListChanged += this.OnListChanged;
                foreach (var item in category.Items)
                {
                    var selected = this.selection != null && this.selection.Category == category.Key && this.selection.Entry == item.Key;
                    var button = new Button { Text = item.Text, Image = item.Image, Enabled = item.Enabled && category.Enabled, Visible = item.Visible, AutoSize = true, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageBeforeText, BackColor = selected ? TorderelColors.Petrol : TorderelColors.LightGray, ForeColor = selected ? Color.White : TorderelColors.TextColor };
                    button.FlatAppearance.BorderColor = button.Enabled ? Color.Empty : SystemColors.GrayText; // disabled: grey frame as its grey text (Mono draws a flat button's frame in its ForeColor)
                    var target = new NavigationSelection { Category = category.Key, Entry = item.Key };
                    button.Click += (sender, e) => this.Select(target);
                    this.panel.Controls.Add(button);
                }
            }

            this.panel.ResumeLayout();
        }

        /// <summary>Selects the entry (or category) as a click does: asks SelectionChanging, then sets it and raises SelectionChanged.</summary>
        public bool Select(NavigationSelection target)
        {
            var cancel = new CancelEventArgs();
            this.SelectionChanging?.Invoke(this, cancel);
            if (cancel.Cancel)
            {
                return false;
            }

            this.selection = target;
            this.Rebuild();
            this.Raise(target);
            return true;
        }

        private void Raise(NavigationSelection target)
        {
            this.raising = true;
            try
            {
                this.SelectionChanged?.Invoke(this, new NavigationSelectionEventArgs(target));
            }
            finally
            {
                this.raising = false;
            }
        }
    }
}
