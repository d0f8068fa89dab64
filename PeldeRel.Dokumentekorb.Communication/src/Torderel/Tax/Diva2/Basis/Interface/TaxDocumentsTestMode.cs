/*
 * Serves tax documents offline from sample folders under the user profile, so the inbox can run
 * without the online mailbox. Each request for the document list rescans the folders. For every
 * matching subfolder it loads the metadata through OfflineTestHelper, converts it to
 * DocumentMetadata and attaches the referenced file as a stream under a fresh Guid. Lookups go
 * against the dictionary built by the latest scan. Assigning and marking as read only trace the
 * call and wait one second; neither changes any state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.OfflineTestMode;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities;
using Torderel.Framework.Diagnostics;

namespace Torderel.Tax.Diva2.Basis.Interface
{
    public sealed class TaxDocumentsTestMode : ITaxDocuments
    {
        /// <summary>
        /// Cache keyed by the Guids generated during the latest scan; FindIdsOfUnreadDocuments
        /// replaces it wholesale on every call.
        /// </summary>
        private IDictionary<Guid, TaxDocument> _documentsWithMeta;

        private IDictionary<Guid, TaxDocument> DocumentsWithMeta
        {
            // Builds the cache on first access, so GetDocumentById works even before any list
            // request has been made.
            get { return _documentsWithMeta ?? (_documentsWithMeta = InitTestDocumentsWithMeta()); }
        }

        public void AssignDocumentWithIdTo(Guid documentId, Client client)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, documentId, client?.MasterClientNumber))
            {
                // Only the delay is simulated and nothing is recorded, so an assigned document is
                // listed again after the next rescan.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        public IEnumerable<Guid> FindIdsOfUnreadDocuments()
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this))
            {
                // Always refresh cache to simulate fetching new documents from server
                _documentsWithMeta = InitTestDocumentsWithMeta();
                // Every rescan assigns new Guids, so ids returned by an earlier call no longer
                // resolve in GetDocumentById once this call has run.
                return DocumentsWithMeta.Keys;
            }
        }

        public TaxDocument GetDocumentById(Guid documentId)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, documentId))
            {
                // Unknown ids, including ids from a previous scan, yield null rather than an
                // exception.
                if (DocumentsWithMeta.ContainsKey(documentId))
                {
                    return DocumentsWithMeta[documentId];
                }

                return null;
            }
        }

        public void MarkDocumentAsReadById(Guid documentId)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, documentId))
            {
                // As with assignment, nothing is stored, so the read state does not survive a
                // rescan.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        private IDictionary<Guid, TaxDocument> InitTestDocumentsWithMeta()
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this))
            {
                string testResourcesPath = OfflineTestHelper.TestResourcesDirectoryPath;
                IDictionary<Guid, TaxDocument> result = new Dictionary<Guid, TaxDocument>();
                if (Directory.Exists(testResourcesPath))
                {
                    DirectoryInfo testResourceDirectory = new DirectoryInfo(testResourcesPath);
                    // Only subfolders whose name starts with the prefix, ignoring case, count as
                    // documents; other folders and loose files are skipped.
                    foreach (DirectoryInfo directoryInfo in testResourceDirectory.GetDirectories().Where(x => x.Name.StartsWith("Diva2_", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        TaxDocument document = CreateDocument(directoryInfo.FullName);
                        result.Add(document.Id, document);
                    }
                }
                else
                {
                    // A missing root folder is only traced; the caller gets an empty dictionary
                    // and sees no unread documents.
                    Tracer.Error(Namespace.TraceCategory, "OfflineTestMode - Testdaten und Pfad prüfen: " + testResourcesPath);
                }

                return result;
            }
        }

        private TaxDocument CreateDocument(string path)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, path))
            {
                TaxDocument taxDocument = new TaxDocument();

                Diva2DocumentMetaData diva2DocumentMetaData = OfflineTestHelper.ReadMetadataTestResources(path);
                DocumentMetadata documentMetadata = Convert(diva2DocumentMetaData);
                taxDocument.Metadata = documentMetadata;
                // The document is identified by a new Guid generated for each scan, not by
                // anything stored with the sample.
                taxDocument.Id = Guid.NewGuid();
                // Without a file name no content can be located, so the document keeps its
                // metadata and Id but no Content.
                if (string.IsNullOrWhiteSpace(documentMetadata.FileName))      
                {
                    Tracer.Error(Namespace.TraceCategory, "OfflineTestMode - Metadata has no FileName: " + path);
                }
                else
                {
                    string fileWithPath = System.IO.Path.Combine(path, documentMetadata.FileName);
                    taxDocument.Content = OfflineTestHelper.ReadDocumentTestResourcesAsStream(fileWithPath);
                }

                return taxDocument;
            }
        }

        private DocumentMetadata Convert(Diva2DocumentMetaData diva2DocumentMetaData)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, diva2DocumentMetaData))
            {
                var result = new DocumentMetadata();

                // Covers a null result from reading the metadata file; the empty result has no
                // FileName, which CreateDocument then reports as an error.
                if (diva2DocumentMetaData == null)
                {
                    return result;
                }

                result.TaxType = diva2DocumentMetaData.TaxType;
                result.Type = diva2DocumentMetaData.Type;
                result.Year = diva2DocumentMetaData.Year;
                result.MasterClientNumber = diva2DocumentMetaData.MasterClientNumber;
                result.Date = diva2DocumentMetaData.Date;
                result.FileName = diva2DocumentMetaData.FileName;

                return result;
            }
        }
    }
}
