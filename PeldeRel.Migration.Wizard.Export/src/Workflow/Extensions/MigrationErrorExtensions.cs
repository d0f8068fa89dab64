/*
 * Converts a list of wizard MigrationError objects into the same RemoteMigrationDocumentCollection
 * type that MigrationDocumentListExtensions builds from documents. The list goes through
 * Guard.ArgumentNotNull first. Then each error is converted by ConvertToRemoteMigrationDocument
 * and appended in input order.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="MigrationError"/>.
    /// </summary>
    public static class MigrationErrorExtensions
    {
        /// <summary>
        /// Konvertiert eine Liste von <see cref="MigrationError"/> in eine <see cref="RemoteMigrationDocumentCollection"/>.
        /// </summary>
        /// <param name="migrationErrors"></param>
        /// <returns></returns>
        public static RemoteMigrationDocumentCollection ConvertToRemoteDocumentNumberCollection(
            this IList<MigrationError> migrationErrors)
        {
            Guard.ArgumentNotNull(migrationErrors, nameof(migrationErrors));

            var result = new RemoteMigrationDocumentCollection();
            RemoteMigrationDocument remoteDocumentNumber;

            // There is one entry per error, so the result has the same count as the input and an
            // empty list yields an empty collection.
            foreach (var migrationError in migrationErrors)
            {
                remoteDocumentNumber = migrationError.ConvertToRemoteMigrationDocument();
                result.Add(remoteDocumentNumber);
            }

            return result;
        }
    }
}
