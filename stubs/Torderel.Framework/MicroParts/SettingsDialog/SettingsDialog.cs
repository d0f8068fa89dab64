// Stand-in for the vendor framework's settings dialog: a window with the tree of settings nodes on the left and the page
// of the chosen node on the right (a node without a page shows the view its work item holds, if any); choosing a node
// raises ItemSelected with its key; OK asks every page (ISettingsDialogSmartPart) to save and closes the dialog.
namespace Torderel.Framework.MicroParts.SettingsDialog
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.WorkItemModel;

    public class SettingsDialog : Form
    {
        private readonly TreeView tree = new TreeView { Name = "tree", Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly Panel page = new Panel { Name = "page", Dock = DockStyle.Fill };

        public SettingsDialog(string text, WorkItem workItem)
        {
            this.Text = text;
            this.ClientSize = new Size(760, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Name = "btnCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            this.Controls.AddRange(new Control[] { this.page, new Splitter { Dock = DockStyle.Left }, this.tree, buttons });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Root = new Item(this.tree.Nodes, text, text, null, workItem);
            this.tree.AfterSelect += (sender, e) => this.ShowPage((Item)e.Node.Tag);
            this.FormClosing += (sender, e) =>
            {
                if (this.DialogResult == DialogResult.OK)
                {
                    foreach (var part in this.Pages().OfType<ISettingsDialogSmartPart>())
                    {
                        part.SaveSettings();
                    }
                }
            };
        }

        public event EventHandler<DataEventArgs<string>> ItemSelected;

        /// <summary>The dialog's root node, to which the pages are added.</summary>
        public ISettingsDialogItem Root { get; }

        private System.Collections.Generic.IEnumerable<object> Pages()
            => Flatten(this.tree.Nodes).Select(n => ((Item)n.Tag).SmartPart).Where(p => p != null).Distinct();

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        private void ShowPage(Item item)
        {
            this.ItemSelected?.Invoke(this, new DataEventArgs<string>(item.Key));
            var part = item.SmartPart ?? item.WorkItem?.Items.FindByType<UserControl>().FirstOrDefault();
            var control = (part as ISmartPart)?.PlatformObject as Control ?? part as Control;
            this.page.Controls.Clear();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                this.page.Controls.Add(control);
            }
        }

        private sealed class Item : ISettingsDialogItem
        {
            private readonly TreeNode node;

            public Item(TreeNodeCollection nodes, string key, string text, object smartPart, WorkItem workItem)
            {
                this.Key = key;
                this.SmartPart = smartPart;
                this.WorkItem = workItem;
                this.node = nodes.Add(key, text);
                this.node.Tag = this;
                this.node.EnsureVisible();
            }

            public string Key { get; }

            public string Text => this.node.Text;

            public string Description { get; set; }

            public Image ItemImage { get; set; }

            public object SmartPart { get; }

            public WorkItem WorkItem { get; }

            public ISettingsDialogItem AddItem(string key, string text, object smartPart, WorkItem workItem)
                => new Item(this.node.Nodes, key, text, smartPart, workItem);
        }
    }
}
