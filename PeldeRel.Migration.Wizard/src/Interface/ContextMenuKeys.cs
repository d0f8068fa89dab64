/*
 * Holds one context-menu key whose value repeats its field name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class ContextMenuKeys
    {
        public const string ListMicropartContextMenu = "ListMicropartContextMenu";
    }
}
