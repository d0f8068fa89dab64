/*
 * The work item that checks, before a recycle-bin action, whether it may run on the documents of the request
 * (asking the user where needed); true to go on.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public interface IDmsPrerequisitesBaseWorkItem : IDmsMicropartWorkItem
    {
        bool QueryDocumentList(MultiIndexRequestData requestData);
    }
}
