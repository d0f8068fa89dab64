/*
 * Builds a remote document collection from migration error entries, so that errors can be sent
 * back to the service as document selections. Each error goes through
 * MigrationDocumentListExtensions.ConvertToRemoteMigrationDocument, so only the identifier, action
 * and exclusion flag are carried over.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class MigrationErrorExtensions
  {
    public static RemoteMigrationDocumentCollection ConvertToRemoteDocumentNumberCollection(this IList<MigrationError> migrationErrors)
    {
      // A null list is rejected up front by Guard, while an empty list gives an empty collection.
      Guard.ArgumentNotNull(migrationErrors, nameof(migrationErrors));

      var remoteMigrationDocumentCollection = new RemoteMigrationDocumentCollection();

      foreach (var migrationDocumentErrorDetails in migrationErrors)
      {
        remoteMigrationDocumentCollection.Add(MigrationDocumentListExtensions.ConvertToRemoteMigrationDocument(migrationDocumentErrorDetails));
      }

      return remoteMigrationDocumentCollection;
    }
  }
}
