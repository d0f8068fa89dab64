/*
 * Converts the transfer service's follow-up report, and the lists inside it, into the assistant's
 * types, building one new list per source collection with items kept in their original order.
 * ConvertToPostMigrationReport copies the read-only and Ema flags and calls one list converter per
 * collection, passing ACL entries on to RemoteRequirementsReportExtensions. Every list converter
 * except ConvertToConfirmationsList passes its argument to Guard.ArgumentNotNull first. The
 * confirmations converter instead returns an empty list for null, and ConvertToMigrationReport
 * depends on that. Queries are converted on two levels: each query's parts go one by one to
 * AddConvertedQueryPart, which tells their kind by runtime type.
 */
namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    using System.Collections.Generic;

    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

    using Torderel.Framework.Diagnostics;

    public static class RemotePostMigrationReportExtension
    {
        /// <summary>
        /// Builds a fresh PostMigrationReport. Each collection converter called here guards its
        /// argument, so every collection on the remote report has to be present, while ReadOnlyMode
        /// and the two Ema flags are copied as they are.
        /// </summary>
        public static PostMigrationReport ConvertToPostMigrationReport(
            this RemotePostMigrationReport remotePostMigrationReport)
        {
            Guard.ArgumentNotNull(remotePostMigrationReport, "remotePostMigrationReport");
            var postMigrationReport = new PostMigrationReport();

            postMigrationReport.ReadOnlyMode = remotePostMigrationReport.ReadOnlyMode;

            postMigrationReport.DocumentAclEntries =
                RemoteRequirementsReportExtensions.ConvertToAclEntryList(
                    remotePostMigrationReport.DocumentAclEntries);

            // DocumentsWithShortenNotes feeds DocumentsWithNotesMoreThanMaxLenChars, and
            // DocumentsWithShortenBemerkung feeds DocumentsWithBemerkungMoreThanMaxLenChars. The
            // two lists use separate types even though they carry the same four fields.
            postMigrationReport.DocumentsWithNotesMoreThanMaxLenChars =
                ConvertToDocumentWithShortenNoteList(
                    remotePostMigrationReport.DocumentsWithShortenNotes);

            postMigrationReport.DocumentsWithBemerkungMoreThanMaxLenChars =
                ConvertToDocumentWithShortenBemerkungList(
                    remotePostMigrationReport.DocumentsWithShortenBemerkung);

            postMigrationReport.FristDocumentsDms =
                ConvertToFristDocumentsDmsList(
                    remotePostMigrationReport.FristDocumentsDms);

            postMigrationReport.DmsClassicQueries =
                ConvertToDmsClassicQueryList(
                    remotePostMigrationReport.DmsClassicQueryCollection);

            postMigrationReport.IsEmaInstalled = remotePostMigrationReport.IsEmaInstalled;
            postMigrationReport.IsEmaMailsArchived = remotePostMigrationReport.IsEmaMailsArchived;
            return postMigrationReport;
        }

        /// <summary>
        /// Each remote confirmation becomes an ExtendedConfirmationState, stored in a list typed as
        /// its base ConfirmationState, with key, user, check state and timestamp copied unchanged.
        /// </summary>
        public static IList<ConfirmationState> ConvertToConfirmationsList(
            this RemoteExtendedConfirmationsCollection remoteExtendedConfirmationsCollection)
        {
            var result = new List<ConfirmationState>();

            // A null collection is allowed and gives an empty list, so a report without
            // confirmations still gets a value that can be enumerated.
            if (remoteExtendedConfirmationsCollection == null)
            {
                return result;
            }

            foreach (RemoteExtendedConfirmation remoteExtendedConfirmation in remoteExtendedConfirmationsCollection)
            {
                var confirmationState = new ExtendedConfirmationState
                {
                    Key = remoteExtendedConfirmation.Key,
                    UserId = remoteExtendedConfirmation.UserId,
                    IsChecked = remoteExtendedConfirmation.IsChecked,
                    Timestamp = remoteExtendedConfirmation.Timestamp
                };
                result.Add(confirmationState);
            }

            return result;
        }

        /// <summary>
        /// Copies the classic document number, description, client number and client name for each
        /// remote entry, in the order the collection yields them; an empty collection gives an
        /// empty list.
        /// </summary>
        public static IList<DocumentWithShortenNote> ConvertToDocumentWithShortenNoteList(
            this RemoteDocumentsWithShortenNoteCollection remoteDocumentsWithShortenNoteCollection)
        {
            Guard.ArgumentNotNull(remoteDocumentsWithShortenNoteCollection, "remoteDocumentsWithShortenNoteCollection");
            var result = new List<DocumentWithShortenNote>();

            foreach (RemoteDocumentWithShortenNote remoteDocumentWithShortenNote in remoteDocumentsWithShortenNoteCollection)
            {
                var documentWithShortenNote = new DocumentWithShortenNote
                {
                    DocumentNrClassic = remoteDocumentWithShortenNote.DocumentNrClassic,
                    Description = remoteDocumentWithShortenNote.Description,
                    ClientNr = remoteDocumentWithShortenNote.ClientNr,
                    ClientName = remoteDocumentWithShortenNote.ClientName
                };

                result.Add(documentWithShortenNote);
            }

            return result;
        }

        public static IList<FristDocumentsDms> ConvertToFristDocumentsDmsList(
            this RemoteFristDocumentsDmsCollection remoteFristDocumentsDmsCollection)
        {
            Guard.ArgumentNotNull(remoteFristDocumentsDmsCollection, "remoteFristDocumentsDmsCollection");
            var result = new List<FristDocumentsDms>();

            // The loop variable holds a RemoteFristDocumentsDms entry. Besides the number,
            // description and client fields, it copies Date, the one field the note and Bemerkung
            // lists lack.
            foreach (RemoteFristDocumentsDms remoteFristDocument in remoteFristDocumentsDmsCollection)
            {
                var fristDocumentsDms = new FristDocumentsDms
                {
                    DokuNr = remoteFristDocument.DokuNr,
                    Description = remoteFristDocument.Description,
                    MandantenNummer = remoteFristDocument.MandantenNummer,
                    MandantenName = remoteFristDocument.MandantenName,
                    Date = remoteFristDocument.Date
                };

                result.Add(fristDocumentsDms);
            }

            return result;
        }

        /// <summary>
        /// Same shape as the note converter, reading RemoteDocumentWithShortenBemerkung entries
        /// into DocumentWithShortenBemerkung objects.
        /// </summary>
        public static IList<DocumentWithShortenBemerkung> ConvertToDocumentWithShortenBemerkungList(
            this RemoteDocumentsWithShortenBemerkungCollection remoteDocumentsWithShortenBemerkungCollectionCollection)
        {
            Guard.ArgumentNotNull(
                remoteDocumentsWithShortenBemerkungCollectionCollection,
                "remoteDocumentsWithShortenBemerkungCollectionCollection");
            var result = new List<DocumentWithShortenBemerkung>();

            foreach (RemoteDocumentWithShortenBemerkung remoteDocumentWithShortenBemerkung in remoteDocumentsWithShortenBemerkungCollectionCollection)
            {
                var documentWithShortenBemerkung = new DocumentWithShortenBemerkung
                {
                    DocumentNrClassic = remoteDocumentWithShortenBemerkung.DocumentNrClassic,
                    Description = remoteDocumentWithShortenBemerkung.Description,
                    ClientNr = remoteDocumentWithShortenBemerkung.ClientNr,
                    ClientName = remoteDocumentWithShortenBemerkung.ClientName
                };

                result.Add(documentWithShortenBemerkung);
            }

            return result;
        }

        /// <summary>
        /// Copies each query's Id, Name and Description, then converts its parts in their original
        /// order. A sequence such as condition, operator, condition therefore stays three parts in
        /// the same order.
        /// </summary>
        public static IList<DmsClassicQuery> ConvertToDmsClassicQueryList(
            this RemoteDmsClassicQueryCollection remoteDmsClassicQueryCollection)
        {
            Guard.ArgumentNotNull(remoteDmsClassicQueryCollection, "remoteDmsClassicQueryCollection");
            var result = new List<DmsClassicQuery>();

            foreach (RemoteDmsClassicQuery remoteDmsClassicQuery in remoteDmsClassicQueryCollection)
            {
                var dmsClassicQuery = new DmsClassicQuery
                {
                    Id = remoteDmsClassicQuery.Id,
                    Name = remoteDmsClassicQuery.Name,
                    Description = remoteDmsClassicQuery.Description
                };

                // QueryParts is enumerated without a null check, so every remote query must bring
                // a collection, which may be empty.
                foreach (RemoteDmsClassicQueryPart remoteDmsClassicQueryPart in remoteDmsClassicQuery.QueryParts)
                {
                    AddConvertedQueryPart(remoteDmsClassicQueryPart, dmsClassicQuery);
                }

                result.Add(dmsClassicQuery);
            }

            return result;
        }

        /// <summary>
        /// Appends the converted part to dmsClassicQuery.QueryParts. The part's kind is found from
        /// its runtime type, not from a flag.
        /// </summary>
        private static void AddConvertedQueryPart(RemoteDmsClassicQueryPart remoteDmsClassicQueryPart, DmsClassicQuery dmsClassicQuery)
        {
            // A condition keeps its Field, Condition and Value exactly as they come.
            var queryCondition = remoteDmsClassicQueryPart as RemoteDmsClassicQueryCondition;

            if (queryCondition != null)
            {
                var dmsClassicQueryCondition = new DmsClassicQueryCondition
                {
                    Field = queryCondition.Field,
                    Condition = queryCondition.Condition,
                    Value = queryCondition.Value
                };

                dmsClassicQuery.QueryParts.Add(dmsClassicQueryCondition);
            }

            // This is tested separately rather than with else, so a part that is neither a
            // condition nor an operator adds nothing to QueryParts.
            var queryOperator = remoteDmsClassicQueryPart as RemoteDmsClassicQueryOperator;

            if (queryOperator != null)
            {
                var dmsClassicQueryOperator = new DmsClassicQueryOperator
                {
                    Operator = queryOperator.Operator
                };

                dmsClassicQuery.QueryParts.Add(dmsClassicQueryOperator);
            }
        }
    }
}
