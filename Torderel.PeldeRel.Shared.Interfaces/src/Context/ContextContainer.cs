/*
 * Holds a work context (see IContextContainer).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>
    /// A plain holder with no checks. Until set, the properties are None, None, null and 0.
    /// </summary>
    public class ContextContainer : IContextContainer
    {
        public ApplicationContext Application { get; set; }

        public WorkflowContext Workflow { get; set; }

        public string ResponsibleEmployee { get; set; }

        public int ProcessId { get; set; }
    }
}
