/*
 * Receives the area-mapping choice as one AreaMappingChoice object.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IAreaMappingWorkItemHandler
    {
        void UpdateAreaMappingChoice(AreaMappingChoice areaMappingChoice);
    }
}
