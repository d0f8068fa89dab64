/*
 * Workflow entry for tracing, taking the same parameters as IDDAManager.SetTracing.
 */
namespace PeldeRel.Pea.Diag.Workflow
{
    public interface IDiagnosticWorkItem
    {
        void SetTracing(string traceLevel, bool includeCategories, bool isExpertLogActivated);
    }
}
