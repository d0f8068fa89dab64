/*
 * Business contract for document-type-to-subject mappings. It reads the mappings and the subject
 * entries, updates one pair, resets them all or tries automatic mapping, and each write reports
 * success.
 */
using System.Collections.Generic;

namespace PeldeRel.Pea.Diag.Business
{
    public interface ISubjectMappingManager
    {
        IDictionary<string, string> GetSubjectMappings();
        IDictionary<string, string> GetSubjectEntries();
        bool UpdateSubjectMappings(string docType, string subjectId);
        bool ResetMappings();
        bool TryAutoMapping();
    }
}
