/*
 * Turns wizard MigrationDocument objects into the remote service's document records, one at a time
 * or a whole list at once. The list method walks its input in order and hands each item to
 * ConvertToRemoteMigrationDocument, so the output collection has the same count and order as the
 * input.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions für <see cref="MigrationDocument"/>.
    /// </summary>
    public static class MigrationDocumentListExtensions
    {
        /// <summary>
        /// Konvertiert eine Liste von <see cref="MigrationDocument"/> in eine <see cref="RemoteMigrationDocumentCollection"/>.
        /// </summary>
        /// <param name="migrationDocumentList"></param>
        /// <returns></returns>
        public static RemoteMigrationDocumentCollection ConvertToRemoteDocumentNumberCollection(this IList<MigrationDocument> migrationDocumentList)
        {
            var result = new RemoteMigrationDocumentCollection();
            RemoteMigrationDocument remoteDocumentNumber;

            // Each item becomes exactly one entry, so duplicates in the input stay duplicates in
            // the output and an empty list gives an empty collection.
            foreach (var migrationDocument in migrationDocumentList)
            {
                remoteDocumentNumber = ConvertToRemoteMigrationDocument(migrationDocument);
                result.Add(remoteDocumentNumber);
            }

            return result;
        }

        /// <summary>
        /// Konvertiert ein <see cref="MigrationDocument"/> in eine <see cref="RemoteMigrationDocument"/>.
        /// </summary>
        /// <param name="migrationDocument"></param>
        /// <returns></returns>
        public static RemoteMigrationDocument ConvertToRemoteMigrationDocument(
            this MigrationDocument migrationDocument)
        {
            // Only the classic GUID and the classic id are carried into the identifier. The action
            // is mapped from MigrationAction to RemoteMigrationAction by ConvertEnum, and
            // IsExcluded is copied unchanged.
            var remoteDocumentIdentifier = new RemoteDocumentIdentifier()
            {
                DocumentGuidClassic = migrationDocument.DocumentGuidClassic,
                DocumentIdClassic = migrationDocument.DocumentIdClassic,
            };

            var result = new RemoteMigrationDocument()
            {
                Identifier = remoteDocumentIdentifier,
                Action = migrationDocument.Action.ConvertEnum<MigrationAction, RemoteMigrationAction>(),
                IsExcluded = migrationDocument.IsExcluded
            };

            return result;
        }
    }
}
