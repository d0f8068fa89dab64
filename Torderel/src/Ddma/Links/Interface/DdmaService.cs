/*
 * Wraps one COM document-management object behind a shared instance that is created on first use.
 * It offers three operations: listing a client's unique document IDs for an area, fetching one
 * document as link data, and opening a document. Both lookups wrap their results in
 * DocumentLinkData and store them in a dictionary keyed by unique ID, and GetDocument reads that
 * dictionary first. Every method traces its entry and logs any exception as critical, then returns
 * null or nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TORDEREL.DMS.Interop.DVBSTDDDMA001;
using Torderel.Framework.Diagnostics;

namespace Torderel.Ddma.Links.Interface
{
    public class DdmaService : IDdmaService
    {
        private static IDdmaService _instance;
        /// <summary>
        /// Creates the service on the first read and returns the same object on every later read,
        /// so all callers share one COM object and one cache.
        /// </summary>
        public static IDdmaService Instance => _instance ?? (_instance = new DdmaService());
        /// <summary>
        /// Entries are only ever added, never replaced or removed, for the life of the instance.
        /// </summary>
        private readonly IDictionary<string, DocumentLinkData> _documents;
        private readonly IDvDMS _dms;

        private DdmaService()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                // If creating or initialising the COM object throws, the exception is only traced.
                // _dms can then stay null, and later calls fail inside their own try blocks and
                // return null.
                try
                {
                    _documents = new Dictionary<string, DocumentLinkData>();
                    _dms = (DvDMS)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("C4596C44-4F02-11D3-8B46-0000F6923D0A")));
                    // Init runs once here, before any other call on _dms.
                    _dms.Init(EnumDMSType.DDMA_DMSType_Default);
                }
                catch (Exception ex)
                {
                    Tracer.CriticalException(Namespace.TraceCategory, ex);
                }
            }
        }

        public DocumentLinkData GetDocument(string uniqueDocId)
        {
            using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, uniqueDocId))
            {
                try
                {
                    // A cached entry skips the COM query. A null ID makes ContainsKey throw, and
                    // the catch below turns that into a null result.
                    if (_documents.ContainsKey(uniqueDocId)) return methodTrace.Result(_documents[uniqueDocId], Namespace.TraceCategory, "Document found in cache.");

                    // A fresh document object carrying only the unique ID serves as the lookup
                    // template. The four remaining object arguments are null and the dialog
                    // argument is 0.
                    var document = (DvDMSDokument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("C4596C41-4F02-11D3-8B46-0000F6923D0A")));
                    document.UniqueDokID = uniqueDocId;
                    // The result is dynamic, so the DocumentLinkData constructor below is bound at
                    // run time against the returned COM object.
                    dynamic newDocument = _dms.GetDokument(document, null, null, null, null, 0);
                    // A miss is not cached, so a later call with the same ID queries the COM
                    // object again.
                    if (newDocument == null) return methodTrace.Result<DocumentLinkData>(null, Namespace.TraceCategory, "Document not found!");
                    _documents.Add(uniqueDocId, new DocumentLinkData(newDocument));
                    return methodTrace.Result(_documents[uniqueDocId], Namespace.TraceCategory, "Document found.");
                }
                catch (Exception ex)
                {
                    Tracer.CriticalException(Namespace.TraceCategory, ex);
                }
            }

            return null;
        }

        public IList<string> GetDocumentGuids(string client, EnumBereiche bereich)
        {
            using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, client, bereich))
            {
                try
                {
                    var document = (DvDMSDokument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("C4596C41-4F02-11D3-8B46-0000F6923D0A")));
                    document.ObjektNummer = client;
                    // The area is set both on the template document and on a separate area object
                    // passed as the second argument.
                    document.DMSBereichParam.NeutralerBereich = bereich;
                    var area = (DvBereich)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("8167C3E3-0DD6-11D3-8B46-0000F6923D0A")));
                    area.NeutralerBereich = bereich;
                    DvDMSDokumentColl documentCollection;
                    try
                    {
                        documentCollection = _dms.GetDMSQueryColl(document, area, null, null, null, EnumDlgModus.DDMA_Query_allDlg,
                            EnumSpalTitelModus.DDMA_ohne_SpalBez, EnumSortModus.DDMA_Sort_Aufst, EnumDokumentType.DDMA_DT_All) as DvDMSDokumentColl;
                    }
                    catch (COMException comException)
                    {
                        Tracer.Error(Namespace.TraceCategory, comException);
                        // The rethrow also sends the COM failure to the outer catch, so it is
                        // logged twice and the method returns null.
                        throw;
                    }

                    // The as cast also gives null when the query returns something other than a
                    // document collection.
                    if (documentCollection == null) return methodTrace.Result<IList<string>>(null, Namespace.TraceCategory, "No documents found°");

                    var result = new List<string>();
                    // The collection is indexed from 1 to Count inclusive. Example: with Count 3
                    // and item 2 null, the result holds the IDs of items 1 and 3.
                    for (var i = 1; i <= documentCollection.Count; i++)
                    {
                        if (documentCollection.Item(i) == null) continue;
                        var dbDocument = documentCollection.Item(i);
                        result.Add(dbDocument.UniqueDokID);
                        // An existing cache entry is kept, so GetDocument goes on returning the
                        // earlier data. An ID that occurs twice appears twice in the result but is
                        // cached once.
                        if (!_documents.ContainsKey(dbDocument.UniqueDokID)) _documents.Add(dbDocument.UniqueDokID, new DocumentLinkData(dbDocument));
                    }

                    return methodTrace.Result(result, Namespace.TraceCategory, $"{result.Count} document(s) found.");
                }
                catch (Exception ex)
                {
                    Tracer.CriticalException(Namespace.TraceCategory, ex);
                }
            }

            return null;
        }

        public void OpenDocument(string uniqueDocId)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, uniqueDocId))
            {
                try
                {
                    var document = (DvDMSDokument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("C4596C41-4F02-11D3-8B46-0000F6923D0A")));
                    document.UniqueDokID = uniqueDocId;
                    // Unlike GetDocument, this path bypasses the cache and always asks the COM
                    // object.
                    dynamic dmsDocument = _dms.GetDokument(document, null, null, null, null, 0);
                    if (dmsDocument == null)
                    {
                        Tracer.Warning(Namespace.TraceCategory, "Document not found!");
                        return;
                    }

                    _dms.DokumentOeffnen(dmsDocument);
                }
                catch (Exception ex)
                {
                    Tracer.CriticalException(Namespace.TraceCategory, ex);
                }
            }
        }
    }
}
