/*
 * Updates a document error statistics object from a collection of migration errors, and counts
 * documents across a set of errors.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IDocumentStatisticManager
    {
        void UpdateDocumentErrorStatistics(RemoteDocumentErrorStatistics remoteDocumentErrorStatistics, RemoteMigrationErrorCollection errors);

        /// <summary>
        /// Counts distinct documents rather than errors, so several errors on one document count
        /// once.
        /// </summary>
        int GetDistinctDocumentCount(IEnumerable<RemoteMigrationError> remoteMigrationErrorCollection);
    }
}
