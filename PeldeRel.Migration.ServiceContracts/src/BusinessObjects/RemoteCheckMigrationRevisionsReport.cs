/*
 * Carries the read-only list of revision entries reported as missing.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteCheckMigrationRevisionsReport
    {
        public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> MissingRevisionsList { get; set; }
    }
}
