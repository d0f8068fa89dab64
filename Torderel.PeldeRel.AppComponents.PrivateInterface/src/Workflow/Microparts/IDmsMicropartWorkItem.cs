/*
 * A micropart work item reached through one of its contracts; AsWorkItem gives the work item itself (to run or
 * terminate it).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts
{
    using Torderel.Framework.WorkItemModel;

    public interface IDmsMicropartWorkItem
    {
        WorkItem AsWorkItem();
    }
}
