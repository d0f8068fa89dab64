// Stand-in for the vendor framework's item selector work item (registered in the type catalog for IItemSelectorWorkItem):
// holds the selector's data and, on Run, shows the visible source items and the target items as two lists in the
// workspace given, with the options and smart-part name it was run with. With ItemSelectorEnableTarget its buttons move the
// chosen item between the lists through the data provider's collections (so the caller's handlers of them run): into the
// target list as a copy with ItemSelectorEnableCopy (else the item itself), its source entry hidden meanwhile with
// ItemSelectorEnableMove; out of it by removing it there (ItemRemove may refuse), which shows the source entry again.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.Collections;
    using Torderel.Framework.WorkItemModel;

    [TypeCatalogEntry(typeof(IItemSelectorWorkItem))]
    public class ItemSelectorWorkItem : WorkItem, IItemSelectorWorkItem
    {
        public ItemSelectorDataItem DataItem { get; } = new ItemSelectorDataItem();

        public string SettingsKey { get; set; }

        public Timer Timer { get; } = new Timer();

        public ItemSelectorOptions Options { get; private set; }

        public string SmartPartName { get; private set; }

        public void Run(Torderel.Framework.PresentationModel.Workspaces.IWorkspace workspace, ItemSelectorOptions options, string smartPartName)
        {
            this.Options = options;
            this.SmartPartName = smartPartName;
            var lists = this.DataItem.DataProvider;
            var source = new ListBox { Dock = DockStyle.Left, Name = "source", FormattingEnabled = true };
            var target = new ListBox { Dock = DockStyle.Fill, Name = "target", FormattingEnabled = true };
            ListControlConvertEventHandler text = (sender, e) => e.Value = ((HierarchicalCollectionItem)e.ListItem).Presentation?.Text;
            source.Format += text;
            target.Format += text;
            System.Action fill = () =>
            {
                source.Items.Clear();
                source.Items.AddRange(lists.SourceItems.Where(i => i.Presentation == null || i.Presentation.Visible).ToArray());
                target.Items.Clear();
                target.Items.AddRange(lists.TargetItems.ToArray());
            };
            fill();
            lists.SourceItems.ListChanged += (sender, e) => fill();
            lists.TargetItems.ListChanged += (sender, e) => fill();
            var view = new Panel { Name = smartPartName };
            view.Controls.Add(target);
            if (options.HasFlag(ItemSelectorOptions.ItemSelectorEnableTarget))
            {
                var move = options.HasFlag(ItemSelectorOptions.ItemSelectorEnableMove);
                var add = new Button { Text = ">", Name = "add", Dock = DockStyle.Top, Width = 32 };
                var remove = new Button { Text = "<", Name = "remove", Dock = DockStyle.Top, Width = 32 };
                add.Click += (sender, e) =>
                {
                    foreach (var item in source.SelectedItems.Cast<HierarchicalCollectionItem>().ToList())
                    {
                        lists.TargetItems.Add(options.HasFlag(ItemSelectorOptions.ItemSelectorEnableCopy) ? (HierarchicalCollectionItem)item.Clone() : item);
                        if (move && item.Presentation != null)
                        {
                            item.Presentation.Visible = false;
                        }
                    }

                    fill();
                };
                remove.Click += (sender, e) =>
                {
                    foreach (var item in target.SelectedItems.Cast<HierarchicalCollectionItem>().ToList())
                    {
                        lists.TargetItems.Remove(item);
                        if (move && !lists.TargetItems.Contains(item))
                        {
                            lists.SourceItems.Where(i => Equals(i.Data, item.Data) && i.Presentation != null).ToList().ForEach(i => i.Presentation.Visible = true);
                        }
                    }

                    fill();
                };
                var buttons = new Panel { Dock = DockStyle.Left, Width = 32, Name = "buttons" };
                buttons.Controls.Add(remove);
                buttons.Controls.Add(add);
                view.Controls.Add(buttons);
            }

            view.Controls.Add(source);
            workspace?.Show(view);
            this.Run();
        }
    }
}
