// Stand-in for the vendor framework's item selector work item: its data (headers, status texts, the source, search and
// target lists), the settings key, the refresh timer, and Run, which shows the selector in a workspace.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    public interface IItemSelectorWorkItem
    {
        ItemSelectorDataItem DataItem { get; }

        string SettingsKey { get; set; }

        System.Windows.Forms.Timer Timer { get; }

        void Run(Torderel.Framework.PresentationModel.Workspaces.IWorkspace workspace, ItemSelectorOptions options, string smartPartName);
    }
}
