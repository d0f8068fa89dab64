/*
 * Carries the count of documents missing after an export.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteExportResultReport
    {
        public int MissingDocumentCount { get; set; }
    }
}
