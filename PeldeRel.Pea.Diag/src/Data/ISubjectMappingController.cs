/*
 * Data-layer counterpart of ISubjectMappingManager that reads both dictionaries and writes one
 * document-type-to-subject pair, reporting success.
 */
using System.Collections.Generic;

namespace PeldeRel.Pea.Diag.Data
{
    // SubjectMappingController takes care of reading/writing data from/to userconfig
    public interface ISubjectMappingController
    {
        IDictionary<string, string> GetSubjectMappings();
        IDictionary<string, string> GetSubjectEntries();
        bool WriteSubjectMapping(string docType, string subjectId);
    }
}
