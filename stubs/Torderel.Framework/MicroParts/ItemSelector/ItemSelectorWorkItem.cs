// Stand-in for the vendor framework's item selector work item (registered in the type catalog for IItemSelectorWorkItem):
// holds the selector's data and, on Run, shows the visible source items and the target items as two lists in the
// workspace given, with the options and smart-part name it was run with.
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
            var source = new ListBox { Dock = DockStyle.Left, Name = "source" };
            var target = new ListBox { Dock = DockStyle.Fill, Name = "target" };
            source.Items.AddRange(this.DataItem.DataProvider.SourceItems.Where(i => i.Presentation == null || i.Presentation.Visible).Select(i => (object)i.Presentation?.Text).ToArray());
            target.Items.AddRange(this.DataItem.DataProvider.TargetItems.Select(i => (object)i.Presentation?.Text).ToArray());
            var view = new Panel { Name = smartPartName };
            view.Controls.Add(target);
            view.Controls.Add(source);
            workspace?.Show(view);
            this.Run();
        }
    }
}
