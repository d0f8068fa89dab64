/*
 * Four click callbacks, one per overview area from requirements to activation, each given the key
 * of the clicked item.
 */
namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IOverviewWorkItemHandler
    {
        void OnRequirementsItemClicked(string key);   
        void OnMigrationItemClicked(string key);   
        void OnPostMigrationWorkItemClicked(string key);   
        void OnActivateDmsItemClicked(string key);   
    }
}
