/*
 * Converts two kinds of source records into remote document collections used to report documents
 * with shortened notes. Each method walks its input list in order, maps a fixed set of fields into
 * a new remote item, and returns a freshly built collection.
 */
using System.Collections.Generic;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using PeldeRel.Business;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class XmlDocumentExtensions
    {

        /// <summary>
        /// ClientNr and ClientName come from XmlProbject and stay null when XmlProbject is null.
        /// </summary>
        public static RemoteDocumentsWithShortenNoteCollection ConvertToRemoteDocumentsWithShortenNote(
            this IList<XmlDocument> xmlDocuments)
        {
            Guard.ArgumentNotNull(xmlDocuments, "xmlDocuments");
            var result = new RemoteDocumentsWithShortenNoteCollection();

            foreach (var xmlDocument in xmlDocuments)
            {
#pragma warning disable 612
#pragma warning disable 618
                // Warnings 612 and 618 are the compiler's obsolete-member warnings, raised here by
                // the construction of RemoteDocumentWithShortenNote.
                var shortenNote = new RemoteDocumentWithShortenNote
#pragma warning restore 618
#pragma warning restore 612
                {
                    DocumentNrClassic = xmlDocument.Externedokid,
                    Description = xmlDocument.Beschreibung,
                    ClientNr = xmlDocument.XmlProbject?.Bezeichnung,
                    ClientName = xmlDocument.XmlProbject?.Bezeichnung2
                };
                result.Add(shortenNote);
            }

            return result;
        }

        /// <summary>
        /// The input items are MigrationLog entries. DokNr,
        /// Beschreibung and the correspondence partner number and name fill the remote item.
        /// </summary>
        public static RemoteDocumentsWithShortenBemerkungCollection ConvertToRemoteDocumentsWithShortenBemerkung(
            this IList<MigrationLog> migrationLogs)
        {
            Guard.ArgumentNotNull(migrationLogs, "migrationLogs");
            var result = new RemoteDocumentsWithShortenBemerkungCollection();

            foreach (var migrationLog in migrationLogs)
            {
                var shortenBemerkung = new RemoteDocumentWithShortenBemerkung
                {
                    DocumentNrClassic = migrationLog.DokNr,
                    Description = migrationLog.Beschreibung,
                    ClientNr = migrationLog.KorrespondenzPartnerNummer,
                    ClientName = migrationLog.KorrespondenzPartnerBezeichung
                };
                result.Add(shortenBemerkung);
            }

            return result;
        }
    }
}
