/*
 * Flattens a dictionary of migration action documents into a RemoteMigrationDocumentCollection, in
 * the dictionary's enumeration order.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Interface.BusinessObjects;

namespace PeldeRel.Migration.Service.Extensions;

internal static class MigrationActionExtensions
{
     internal static RemoteMigrationDocumentCollection ConvertToRemoteMigrationDocumentCollection(this IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> migrationActions)
    {
        var remoteMigrationDocuments = new RemoteMigrationDocumentCollection();

        foreach (var migrationActionDocument in migrationActions)
        {
            // The identifier comes from the key, not the value, and only IsExcluded and Action are
            // copied from the value, so UserId is dropped; a null dictionary throws on
            // enumeration.
            var remoteMigrationDocument = new RemoteMigrationDocument
            {
                IsExcluded = migrationActionDocument.Value.IsExcluded,
                Identifier = migrationActionDocument.Key,
                Action = migrationActionDocument.Value.Action
            };

            remoteMigrationDocuments.Add(remoteMigrationDocument);
        }

        return remoteMigrationDocuments;
    }
}
