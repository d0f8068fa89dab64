/*
 * Workflow callback raised when the configuration table data has changed.
 */
namespace PeldeRel.Pea.Diag.Workflow
{
    public interface IDdaConfigWorkItem
    {
        void ConfigTableDataChanged();
    }
}
