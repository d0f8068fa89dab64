/*
 * Turns deserialized document actions into classic repository entries, one entry per input item
 * and in input order. DmsController calls it on the excluded entries read from the DMS database.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using RemoteExtendedMigrationActionDocument = PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects.RemoteExtendedMigrationActionDocument;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Extensions
{
    public static class RemoteExtendedMigrationActionDocumentExtension
    {
        public static IReadOnlyList<RemoteDmsClassicRepositoryEntry> ConvertToDmsClassicRepositoryEntries(this IEnumerable<RemoteExtendedMigrationActionDocument> remoteExtendedMigrationActionDocuments)
        {
            Guard.ArgumentNotNull(remoteExtendedMigrationActionDocuments, nameof(remoteExtendedMigrationActionDocuments));

            var dmsClassicRepositoryEntries = new List<RemoteDmsClassicRepositoryEntry>();
            foreach (var remoteExtendedMigrationActionDocument in remoteExtendedMigrationActionDocuments)
            {
                // Example: a DocumentIdClassic of "42" becomes 42, and a null id string gives 0. A
                // malformed GUID or a non-numeric id throws a FormatException and aborts the whole
                // conversion. Archive is always set to -1.
                var dmsClassicRepositoryEntry = new RemoteDmsClassicRepositoryEntry
                {
                    UniqueDokId = Guid.Parse(remoteExtendedMigrationActionDocument.Identifier.DocumentGuidClassic),
                    DocumentId = Convert.ToInt32(remoteExtendedMigrationActionDocument.Identifier.DocumentIdClassic, CultureInfo.InvariantCulture),
                    Archive = -1
                };
                dmsClassicRepositoryEntries.Add(dmsClassicRepositoryEntry);
            }

            return dmsClassicRepositoryEntries;
        }
    }
}
