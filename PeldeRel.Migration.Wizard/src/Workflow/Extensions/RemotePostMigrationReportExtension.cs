/*
 * Converts the service's post-migration report into the wizard's PostMigrationReport and its
 * lists. It covers ACL entries, documents whose notes or Bemerkung were shortened, Frist documents
 * and saved DMS classic queries. Every list converter except the confirmations one rejects null,
 * so a missing collection stops the whole conversion. Queries are rebuilt part by part, and each
 * part's runtime type decides which wizard object it becomes. ConvertToConfirmationsList is also
 * used by RemoteMigrationReportExtensions when it builds the migration status report.
 */
using System.Collections.Generic;

using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
 public static class RemotePostMigrationReportExtension
 {
  /// <summary>
  /// Fills one report in a single initializer. ReadOnlyMode is assigned directly, with no enum
  /// conversion. ACL entries go through the ConvertToAclEntryList extension; all other lists use
  /// the converters below.
  /// </summary>
  public static PostMigrationReport ConvertToPostMigrationReport(this RemotePostMigrationReport remotePostMigrationReport)
  {
   Guard.ArgumentNotNull(remotePostMigrationReport, "remotePostMigrationReport");

   var postMigrationReport = new PostMigrationReport
                                          {
                                           ReadOnlyMode = remotePostMigrationReport.ReadOnlyMode,
                                           DocumentAclEntries = remotePostMigrationReport.DocumentAclEntries.ConvertToAclEntryList(),
                                           DocumentsWithNotesMoreThanMaxLenChars = ConvertToDocumentWithShortenNoteList(remotePostMigrationReport.DocumentsWithShortenNotes),
                                           DocumentsWithBemerkungMoreThanMaxLenChars = ConvertToDocumentWithShortenBemerkungList(remotePostMigrationReport.DocumentsWithShortenBemerkung),
                                           FristDocumentsDms = ConvertToFristDocumentsDmsList(remotePostMigrationReport.FristDocumentsDms),
                                           DmsClassicQueries = ConvertToDmsClassicQueryList(remotePostMigrationReport.DmsClassicQueryCollection),
                                           IsEmaInstalled= remotePostMigrationReport.IsEmaInstalled,
                                           IsEmaMailsArchived = remotePostMigrationReport.IsEmaMailsArchived,
                                           SecurityAreasForBoExists = remotePostMigrationReport.SecurityAreasForBoExists,
                                          };

   return postMigrationReport;
  }

  /// <summary>
  /// Null input gives an empty list rather than an error, because the migration report may arrive
  /// without confirmations. Each entry is converted by ConvertToExtendedConfirmationState, and the
  /// input order is kept.
  /// </summary>
  public static IList<ConfirmationState> ConvertToConfirmationsList(this RemoteExtendedConfirmationsCollection remoteExtendedConfirmationsCollection)
  {
   var confirmations = new List<ConfirmationState>();
   if (remoteExtendedConfirmationsCollection == null)
   {
    return confirmations;
   }

   foreach (RemoteExtendedConfirmation remoteExtendedConfirmation in remoteExtendedConfirmationsCollection)
   {
    confirmations.Add(remoteExtendedConfirmation.ConvertToExtendedConfirmationState());
   }
   return confirmations;
  }

  /// <summary>
  /// Copies the document number, description and client number and name for each shortened-note
  /// entry, in the collection's order.
  /// </summary>
  public static IList<DocumentWithShortenNote> ConvertToDocumentWithShortenNoteList(this RemoteDocumentsWithShortenNoteCollection remoteDocumentsWithShortenNoteCollection)
  {
   Guard.ArgumentNotNull(remoteDocumentsWithShortenNoteCollection, "remoteDocumentsWithShortenNoteCollection");

   var documentWithShortenNoteList = new List<DocumentWithShortenNote>();
   foreach (RemoteDocumentWithShortenNote remoteDocumentWithShortenNote in remoteDocumentsWithShortenNoteCollection)
   {
    var documentWithShortenNote = new DocumentWithShortenNote
                                           {
                                            DocumentNrClassic = remoteDocumentWithShortenNote.DocumentNrClassic,
                                            Description = remoteDocumentWithShortenNote.Description,
                                            ClientNr = remoteDocumentWithShortenNote.ClientNr,
                                            ClientName = remoteDocumentWithShortenNote.ClientName
                                           };
    documentWithShortenNoteList.Add(documentWithShortenNote);
   }
   return documentWithShortenNoteList;
  }

  /// <summary>
  /// One FristDocumentsDms per remote entry. DokuNr, Mandanten number and name and Date are copied
  /// unchanged; nothing is filtered or sorted.
  /// </summary>
  public static IList<FristDocumentsDms> ConvertToFristDocumentsDmsList(this RemoteFristDocumentsDmsCollection remoteFristDocumentsDmsCollection)
  {
   Guard.ArgumentNotNull(remoteFristDocumentsDmsCollection, "remoteFristDocumentsDmsCollection");

   var remoteFristDocumentsDmsList = new List<FristDocumentsDms>();
   foreach (RemoteFristDocumentsDms remoteFristDocumentsDms in remoteFristDocumentsDmsCollection)
   {
    var fristDocumentsDms = new FristDocumentsDms
                                       {
                                        DokuNr = remoteFristDocumentsDms.DokuNr,
                                        Description = remoteFristDocumentsDms.Description,
                                        MandantenNummer = remoteFristDocumentsDms.MandantenNummer,
                                        MandantenName = remoteFristDocumentsDms.MandantenName,
                                        Date = remoteFristDocumentsDms.Date
                                       };
    remoteFristDocumentsDmsList.Add(fristDocumentsDms);
   }
   return remoteFristDocumentsDmsList;
  }

  /// <summary>
  /// Same four fields and the same order-keeping copy as the shortened-note list, but built from
  /// the Bemerkung collection.
  /// </summary>
  public static IList<DocumentWithShortenBemerkung> ConvertToDocumentWithShortenBemerkungList(this RemoteDocumentsWithShortenBemerkungCollection remoteDocumentsWithShortenBemerkungCollectionCollection)
  {
   Guard.ArgumentNotNull(remoteDocumentsWithShortenBemerkungCollectionCollection, "remoteDocumentsWithShortenBemerkungCollectionCollection");

   var documentWithShortenBemerkungList = new List<DocumentWithShortenBemerkung>();
   foreach (var remoteDocumentWithShortenBemerkung in remoteDocumentsWithShortenBemerkungCollectionCollection)
   {
    var documentWithShortenBemerkung = new DocumentWithShortenBemerkung
                                                  {
                                                   DocumentNrClassic = remoteDocumentWithShortenBemerkung.DocumentNrClassic,
                                                   Description = remoteDocumentWithShortenBemerkung.Description,
                                                   ClientNr = remoteDocumentWithShortenBemerkung.ClientNr,
                                                   ClientName = remoteDocumentWithShortenBemerkung.ClientName
                                                  };
    documentWithShortenBemerkungList.Add(documentWithShortenBemerkung);
   }
   return documentWithShortenBemerkungList;
  }

  /// <summary>
  /// Copies each query's Id, Name and Description, then rebuilds its parts into the new query's
  /// QueryParts. A query with no parts comes out with an empty part list.
  /// </summary>
  public static IList<DmsClassicQuery> ConvertToDmsClassicQueryList(this RemoteDmsClassicQueryCollection remoteDmsClassicQueryCollection)
  {
   Guard.ArgumentNotNull(remoteDmsClassicQueryCollection,"remoteDmsClassicQueryCollection");

   var dmsClassicQueries = new List<DmsClassicQuery>();
   foreach(var remoteDmsClassicQuery in remoteDmsClassicQueryCollection)
   {
    var dmsClassicQuery = new DmsClassicQuery
    {
     Id = remoteDmsClassicQuery.Id,
     Name = remoteDmsClassicQuery.Name,
     Description = remoteDmsClassicQuery.Description
    };
    // Parts are added in their original order, so a sequence such as condition, operator,
    // condition keeps its meaning.
    foreach(var remoteDmsClassicQueryPart in remoteDmsClassicQuery.QueryParts)
    {
     AddConvertedQueryPart(remoteDmsClassicQueryPart,dmsClassicQuery);
    }
    dmsClassicQueries.Add(dmsClassicQuery);
   }
   return dmsClassicQueries;
  }

  /// <summary>
  /// Picks the wizard type by testing the part's runtime type with as-casts. A condition keeps its
  /// Field, Condition and Value; an operator keeps its Operator.
  /// </summary>
  private static void AddConvertedQueryPart(RemoteDmsClassicQueryPart remoteDmsClassicQueryPart, DmsClassicQuery dmsClassicQuery)
  {
   var queryCondition = remoteDmsClassicQueryPart as RemoteDmsClassicQueryCondition;
   if(queryCondition != null)
   {
    var dmsClassicQueryCondition = new DmsClassicQueryCondition
                                        {
                                                  Field        = queryCondition.Field,
                                                  Condition    = queryCondition.Condition,
                                                  Value        = queryCondition.Value
                                         };
    dmsClassicQuery.QueryParts.Add(dmsClassicQueryCondition);
   }

   // Tested on its own, not as an else branch. A part that is neither a condition nor an operator
   // matches neither test and is left out of the query without notice.
   var queryOperator = remoteDmsClassicQueryPart as RemoteDmsClassicQueryOperator;
   if (queryOperator != null)
   {
    var dmsClassicQueryOperator = new DmsClassicQueryOperator { Operator = queryOperator.Operator };
    dmsClassicQuery.QueryParts.Add(dmsClassicQueryOperator);
   }
  }
 }
}
