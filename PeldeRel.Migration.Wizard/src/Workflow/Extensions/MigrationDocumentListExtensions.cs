/*
 * Turns the wizard's selected documents into the collection the remote service expects. The list
 * method walks its input in order and passes each item to the single-document converter, which
 * MigrationErrorExtensions also reuses for error entries.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class MigrationDocumentListExtensions
  {
    /// <summary>
    /// Output order matches input order. An empty list yields an empty collection, and a null list
    /// throws as soon as it is enumerated.
    /// </summary>
    public static RemoteMigrationDocumentCollection ConvertToRemoteDocumentNumberCollection(this IList<MigrationDocument> migrationDocumentList)
    {
      var remoteMigrationDocumentCollection = new RemoteMigrationDocumentCollection();

      foreach (var migrationDocument in migrationDocumentList)
      {
        remoteMigrationDocumentCollection.Add(ConvertToRemoteMigrationDocument(migrationDocument));
      }

      return remoteMigrationDocumentCollection;
    }

    /// <summary>
    /// The document is identified by both its classic GUID and its classic id, and its action is
    /// translated to the remote enum through ConvertEnum.
    /// </summary>
    public static RemoteMigrationDocument ConvertToRemoteMigrationDocument(this MigrationDocument migrationDocument)
    {
      return new RemoteMigrationDocument
      {
        Identifier = new RemoteDocumentIdentifier
        {
          DocumentGuidClassic = migrationDocument.DocumentGuidClassic, DocumentIdClassic = migrationDocument.DocumentIdClassic
        },
        Action = migrationDocument.Action.ConvertEnum<MigrationAction, RemoteMigrationAction>(),
        IsExcluded = migrationDocument.IsExcluded
      };
    }
  }
}
