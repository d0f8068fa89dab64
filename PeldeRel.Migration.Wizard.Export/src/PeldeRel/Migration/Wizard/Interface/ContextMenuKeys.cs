/*
 * Key of the list micropart context menu; value equals name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class ContextMenuKeys
  {
    public const string ListMicropartContextMenu = "ListMicropartContextMenu";
  }
}
