/*
 * The work context a mask or dialog runs in: calling application, workflow, responsible employee and the caller's
 * process id.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IContextContainer
    {
        ApplicationContext Application { get; set; }

        WorkflowContext Workflow { get; set; }

        string ResponsibleEmployee { get; set; }

        int ProcessId { get; set; }
    }
}
