/*
 * Describes one context menu entry by key and display text, with an attached OnQueryStatus value.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ContextMenuEntry
    {
        public string Key { get; set; }

        public string Text { get; set; }

        public OnQueryStatus OnQueryStatus { get; set; }
    }
}
