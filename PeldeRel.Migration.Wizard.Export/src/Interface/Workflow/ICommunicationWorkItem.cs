/*
 * Supplies the export path and the active data path as strings.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
{
  public interface ICommunicationWorkItem
  {
    string GetExportPath();

    string GetActiveDataPath();
  }
}
