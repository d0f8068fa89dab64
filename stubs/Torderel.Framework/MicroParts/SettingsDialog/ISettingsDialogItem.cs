// Stand-in for the vendor framework's settings dialog tree: one node, to which plug-ins add their pages as child nodes.
namespace Torderel.Framework.MicroParts.SettingsDialog
{
    using System.Drawing;
    using Torderel.Framework.WorkItemModel;

    public interface ISettingsDialogItem
    {
        string Key { get; }

        string Text { get; }

        string Description { get; set; }

        Image ItemImage { get; set; }

        /// <summary>The page shown for the node (a settings smart part), or null for a grouping node.</summary>
        object SmartPart { get; }

        WorkItem WorkItem { get; }

        /// <summary>Adds a child node and returns it.</summary>
        ISettingsDialogItem AddItem(string key, string text, object smartPart, WorkItem workItem);
    }
}
