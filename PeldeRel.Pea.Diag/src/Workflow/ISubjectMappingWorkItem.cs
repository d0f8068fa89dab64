/*
 * Workflow calls for subject mappings: handle changed keys, reset all, or try automatic mapping.
 */
using System.Collections.Generic;

namespace PeldeRel.Pea.Diag.Workflow
{
    public interface ISubjectMappingWorkItem
    {
        void HandleChangedMappings(ICollection<string> changedMappingKeys);
        void ResetMappings();
        void TryAutoMapping();
    }
}
