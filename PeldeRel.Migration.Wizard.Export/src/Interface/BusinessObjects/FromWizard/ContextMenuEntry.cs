// The export wizard's own copy of 028's ContextMenuEntry: 084's ContextMenuEntry.cs (another version) declares a second
// OnQueryStatus delegate beside OnQueryStatus.cs, and its callers use OnQueryStatus.cs's.
/*
 * Describes one context menu entry by key and display text, with an attached OnQueryStatus value.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class ContextMenuEntry
    {
        public string Key { get; set; }

        public string Text { get; set; }

        public OnQueryStatus OnQueryStatus { get; set; }
    }
}
