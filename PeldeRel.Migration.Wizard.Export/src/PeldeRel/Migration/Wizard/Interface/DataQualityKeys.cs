/*
 * Folder name and executable file name, given separately without separators.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class DataQualityKeys
  {
    public const string Folder = "DQTool";
    public const string Exe = "Torderel.PeldeRel.DQTool.exe";
  }
}
