/*
 * The workflow a context belongs to (none named by any caller yet).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum WorkflowContext
    {
        None = 0
    }
}
