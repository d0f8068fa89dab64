/*
 * Receives overview clicks, one method per area, each given the clicked item's string key.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
{
  public interface IOverviewWorkItemHandler
  {
    void OnRequirementsItemClicked(string key);

    void OnMigrationItemClicked(string key);

    void OnPostMigrationWorkItemClicked(string key);

    void OnActivateDmsItemClicked(string key);
  }
}
