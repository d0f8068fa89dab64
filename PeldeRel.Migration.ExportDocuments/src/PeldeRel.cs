/*
 * Exports each document named in a package list. ProcessXmlInputFile reads the list twice, once
 * deserialized and once as a DOM, and passes each entry to ProcessXmlInputFileDocument. That
 * method finds the document in the archive, loads the newest readable revision and walks its
 * revision history into a DocObject tree, which is saved as XML under MediaData. In Export mode
 * only a per-document file count is then appended to a text file; otherwise the tree runs through
 * an XSLT, its structure and revision nodes replace those of the list entry, and the list is
 * written back. Documents that cannot be found are appended to a blacklist file, skipped in later
 * runs and, outside Export mode, emptied in the list. Static state ties the steps together:
 * GlobalProperties.XmlDocument holds the current entry for every log message, StructureReader
 * holds parse results, and ErrorCount counts failures for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using Com.Saperion.UBI;
using PeldeRel.Base.Interface;
using PeldeRel.Business.Indexing;
using PeldeRel.ExtensionTypes;
using PeldeRel.Globals.XmlSettings;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface.Data;
using Torderel.Framework.Diagnostics;
using Document = Com.Saperion.UBI.Document;

namespace PeldeRel.Migration.ExportDocuments
{


    static class PeldeRel
    {

        private const string BlacklistFileName = "UDID-Blacklist.txt";

        private const string InvalidUid = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// The blacklist sits in the directory part of ImportPath, which is ImportPath's parent
        /// when ImportPath has no trailing separator; every reader and writer of the blacklist goes
        /// through this path.
        /// </summary>
        private static string BlacklistFilePath => Path.Combine(Path.GetDirectoryName(GlobalProperties.ImportPath), BlacklistFileName);

        /// <summary>
        /// Static, so it counts failures across all documents processed in this run, not per
        /// document; only IncreaseErrorCount changes it.
        /// </summary>
        private static int ErrorCount { get; set; }

        /// <summary>
        /// Walks from the root document towards older revisions and returns one DocObject per
        /// revision that loads, newest first. Each pass builds a DocObject for currentRevisionUid
        /// and then reads the predecessor's UID from the loaded revision; when a revision fails to
        /// load, the XREVISE walk supplies the next loadable older UID instead. An empty result
        /// means the document is not exported, and every path that produces one writes a package
        /// error log first.
        /// </summary>
        private static Collection<DocObject> ScanRevisionHistory(Document rootDocument, string uniqueDokId, System.Threading.CancellationToken token)
        {
            bool isOldRevisionsSkipped = false;
            bool isDeltaExport = false;
            // Counts every pass, including revisions that failed to load, so 0 only ever refers to
            // the first UID tried, which GetDocObjectForRevision uses to mark the first revision.
            int revisionCounter = 0;
            var docObjectCollection = new Collection<DocObject>();
            Document currentDoc;
            try
            {
                // Starts at the root's own UID, so the first pass exports the root revision
                // itself.
                string currentRevisionUid = rootDocument.GetHexUID();
                currentDoc = rootDocument;
                while (currentDoc != null)
                {
                    // In delta mode the first revision that loads is always kept, even when it is
                    // older than the delta time; once one is collected, the first old revision
                    // ends the walk. Example: root newer, predecessor older gives one revision. If
                    // the root is older, it is still collected and isDeltaExport flags it later.
                    if (GlobalProperties.DeltaExport && !IsRevisionNewerThanDeltaMigrationTime(currentDoc))
                    {
                        isDeltaExport = true;
                        if (docObjectCollection.Count > 0)
                        {
                            // Disposed here because the break skips GetNextDocumentRevision; with
                            // a revision already collected, currentDoc was created by that method
                            // and is not the root.
                            currentDoc.Dispose();
                            break;
                        }
                    }

                    var docObject = GetDocObjectForRevision(uniqueDokId, currentRevisionUid, revisionCounter, token);
                    if (docObject != null)
                    {
                        docObjectCollection.Add(docObject);
                        // Without revision export only the newest loadable revision is kept.
                        if (!GlobalProperties.ExportRevisions)
                        {
                            break;
                        }
                        // The predecessor's UID is read from the loaded current document; an empty
                        // value ends the walk via GetNextDocumentRevision.
                        currentDoc.Load();
                        currentRevisionUid = currentDoc.GetRevisionUID();
                    }
                    else
                    {
                        // A failed load is only flagged here, so one "revision not taken over"
                        // change log is written at the end, however many revisions were skipped.
                        isOldRevisionsSkipped = true;
                        // read next revision id and try to load the revision
                        currentRevisionUid = GetPreviousUidFromXRevise(currentRevisionUid, token);
                    }

                    // Replaces currentDoc with a fresh, unloaded document for the next UID, or
                    // with null to end the loop.
                    currentDoc = GetNextDocumentRevision(rootDocument, currentDoc, currentRevisionUid);
                    revisionCounter++;
                }
            }
            catch (OperationCanceledException)
            {
                // A timeout discards everything collected and returns at once, so only the timeout
                // log is written and the "only defective revisions" log below is skipped.
                docObjectCollection.Clear();
                HandleOperationCanceledException();
                return docObjectCollection;
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Other failures also discard the partial history but fall through, so the Count
                // == 0 branch below logs the document as having only defective revisions and
                // counts an error.
                docObjectCollection.Clear();
                Console.Error.WriteLine("Error scanning revision history for document {0}: {1}", GlobalProperties.XmlDocument.Uniquedokid, ex.Message);
            }

            // The checks below run only on a non-empty history; each one that rejects the document
            // clears it and returns.
            if (docObjectCollection.Count > 0)
            {
                if (isOldRevisionsSkipped)
                {
                    GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(GlobalProperties.PaketNr, EnumAenderungsNummer.RevisionNichtUebernommen, "Revision nicht übernommen", GlobalProperties.XmlDocument);
                }

                if (isDeltaExport)
                {
                    docObjectCollection.ForEach(docObject => docObject.IsDeltaRevision = true);
                }

                // Mail documents are dropped when no revision's mail could be recovered or when
                // any revision carries the first-revision failure flag; this return bypasses the
                // defective-revisions log and the error count.
                if (docObjectCollection.All(x => x.MailRetrieveFailed) || docObjectCollection.Any(x => x.MailRetrieveFailedFirstRevision))
                {
                    docObjectCollection.Clear();
                    GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.MailWiederhergestelltNichtErfolgreich, $"E-Mail: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid}, " + $"DOKU_NR={GlobalProperties.XmlDocument.Externedokid} kann nicht wiederhergestellt werden.", GlobalProperties.XmlDocument);
                    return docObjectCollection;
                }

                // Only the newest revision is checked: with neither sub-documents nor a file name
                // it has nothing to export, so the whole document is rejected.
                if (docObjectCollection[0].SubDocumentsCollection.Count == 0 && string.IsNullOrEmpty(docObjectCollection[0].FileName))
                {
                    docObjectCollection.Clear();
                    GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.KeineStrukturKnoten, $"Dokument: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid}, " + $"DOKU_NR={GlobalProperties.XmlDocument.Externedokid} enthält keine Strukturelemente.", GlobalProperties.XmlDocument);
                    Console.Error.WriteLine("Could not read any structure element");
                    IncreaseErrorCount();
                    return docObjectCollection;
                }

                // Reached only when some but not all revisions failed mail recovery; those
                // revisions stay in the collection and only a change log is written.
                if (docObjectCollection.Any(x => x.MailRetrieveFailed))
                {
                    GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(GlobalProperties.PaketNr, EnumAenderungsNummer.RevisionNichtUebernommen, "Wiederhergestellte E-Mail Alt-Revision nicht übernommen.", GlobalProperties.XmlDocument);
                }
            }

            if (docObjectCollection.Count == 0)
            {
                GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.KeineMitDefektenRevisionen, $"Dokument: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid}, " + $"DOKU_NR={GlobalProperties.XmlDocument.Externedokid} enthält nur defekte Revisionen.", GlobalProperties.XmlDocument);
                Console.Error.WriteLine("Error: Could not read any revision: UNIQUE_DOK_ID={0}, DOKU_NR={1}", GlobalProperties.XmlDocument.Uniquedokid, GlobalProperties.XmlDocument.Externedokid);
                IncreaseErrorCount();
            }

            return docObjectCollection;
        }

        /// <summary>
        /// Disposes the document just used unless it is the root, and returns a new, unloaded
        /// document bound to nextRevisionUid. An empty UID returns null after the same disposal,
        /// which ends the caller's loop.
        /// </summary>
        private static Document GetNextDocumentRevision(Document rootDocument, Document currentDoc, string nextRevisionUid)
        {
            if (string.IsNullOrEmpty(nextRevisionUid))
            {
                if (currentDoc != rootDocument)
                {
                    currentDoc.Dispose();
                }
                return null;
            }

            if (currentDoc != rootDocument)
            {
                currentDoc.Dispose();
            }

            var newDocument = SaperionAccess.SapApp.CreateDoc();
            newDocument.SetDirectUID(nextRevisionUid);
            return newDocument;
        }

        /// <summary>
        /// A revision counts as new when its date is on or after DeltaExportDateTime, so a revision
        /// stamped exactly at that time is exported.
        /// </summary>
        private static bool IsRevisionNewerThanDeltaMigrationTime(Document currentDocument)
        {
            DateTime revisionDateTime = PropertyReader.GetRevisionDateTime(currentDocument);

            // if we have no revision date (using default), consider the revision relevant
            if (revisionDateTime.Equals(GlobalProperties.DefaultRevisionDateTime))
            {
                return true;
            }

            return revisionDateTime >= GlobalProperties.DeltaExportDateTime;
        }

        /// <summary>
        /// Only the hundredth error writes the fatal log, because the check is an equality test;
        /// later errors do not repeat it, and IgnoreErrors suppresses it entirely.
        /// </summary>
        private static void IncreaseErrorCount()
        {
            ErrorCount++;
            if (ErrorCount == 100 && !GlobalProperties.IgnoreErrors)
            {
                SaperionAccess.WriteFatalErrorLogFile("Es sind zu viele Fehler innerhalb eines Pakets aufgetreten.");
            }
        }

        /// <summary>
        /// Follows XREVISE backwards from xhDoc until it finds a UID that loads, reusing one
        /// connection for the whole walk. Example: chain A, B, C with B unreadable; given A it
        /// reads B, B fails to load, so it continues from B, reads C and returns C. It returns
        /// empty when the chain ends before a loadable revision.
        /// </summary>
        private static string GetPreviousUidFromXRevise(string xhDoc, System.Threading.CancellationToken token)
        {
            string nextUid;

            using (var sqlConnection = GlobalServices.DmsClassicConnectionController.OpenDmsDbConnection())
            {
                while (true)
                {
                    nextUid = GetPreviousUidFromXReviseByHexUid(xhDoc, sqlConnection);
                    if (string.IsNullOrEmpty(nextUid))
                    {
                        return string.Empty;
                    }

                    try
                    {
                        // Cancellation is checked before each load attempt and is not caught by
                        // the UBIException handler below, so it propagates to the caller.
                        if (token.IsCancellationRequested)
                        {
                            throw new OperationCanceledException();
                        }

                        using var doc = SaperionAccess.SapApp.CreateDoc();
                        doc.SetDirectUID(nextUid);
                        doc.Load();
                        return nextUid;
                    }
                    catch (UBIException)
                    {
                        // The unreadable UID becomes the next lookup key, so the walk passes over
                        // any number of broken revisions in a row.
                        xhDoc = nextUid;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the XSOURCE stored for this UID as XDEST, which callers treat as the previous
        /// revision. ExecuteScalar yields the first column of the first row, or null when no row
        /// matches; both that and a NULL column end up as an empty string.
        /// </summary>
        private static string GetPreviousUidFromXReviseByHexUid(string xhDoc, SqlConnection sqlConnection)
        {
            using (var sqlCommand = new SqlCommand("SELECT XSOURCE FROM XREVISE WHERE XDEST = @xdest", sqlConnection))
            {
                sqlCommand.Parameters.Add(new SqlParameter("xdest", xhDoc));
                var reader = sqlCommand.ExecuteScalar();
                return reader != null ? reader.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Returns null only when the revision itself cannot be loaded, which ScanRevisionHistory
        /// treats as a skipped revision. Structure parsing runs separately by UID, while the loaded
        /// document supplies the revision metadata and properties.
        /// </summary>
        private static DocObject GetDocObjectForRevision(string uniqueDokId, string xhDoc, int revisionCounter, System.Threading.CancellationToken token)
        {
            using (var revisionDocument = SaperionAccess.SapApp.CreateDoc())
            {
                // Checked before the load so a timed-out document stops before touching the
                // archive again; ScanRevisionHistory handles the exception.
                if (token.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    revisionDocument.SetDirectUID(xhDoc);
                    revisionDocument.Load();
                }
                catch (UBIException)
                {
                    return null;
                }

                DocObject docObject = ParseDocumentStructure(xhDoc, revisionCounter, uniqueDokId, token);
                if (docObject != null)
                {
                    docObject.IsRoot = 1;
                    docObject.IsRevision = true;
                    docObject.SvRevUserId = GetRevUserId(revisionDocument);
                    docObject.SvRevUser = GetRevUser(revisionDocument);
                    docObject.SvRevVersion = GetRevValue(revisionDocument, "SvRevVersion");
                    docObject.SvRevComment = GetRevValue(revisionDocument, "SvRevComment");
                    docObject.SvRevReason = GetRevReason(revisionDocument);
                    // Only the very first UID tried counts as first revision; if it failed to
                    // load, no collected revision gets this flag.
                    bool firstRevision = revisionCounter == 0;
                    docObject.Properties = PropertyReader.ReadProperties(revisionDocument, uniqueDokId, firstRevision);
                    // A missing or failed user id lookup is stored as "0" rather than as an empty
                    // string.
                    if (string.IsNullOrWhiteSpace(docObject.SvRevUserId))
                    {
                        docObject.SvRevUserId = "0";
                    }
                }

                return docObject;
            }
        }

        /// <summary>
        /// Calls ParseDocument again for as long as it returns false, with InitNewDocument run once
        /// before the first attempt. The result is taken from StructureReader's static
        /// ResultDocObject after the loop, so StructureReader carries the per-document state
        /// between these calls.
        /// </summary>
        private static DocObject ParseDocumentStructure(string xhDoc, int revisionCounter, string uniqueDokId, System.Threading.CancellationToken token)
        {
            StructureReader.InitNewDocument();
            bool isErrorFree;
            do
            {
                isErrorFree = StructureReader.ParseDocument(xhDoc, revisionCounter, uniqueDokId, token);
            } while (isErrorFree == false);

            return StructureReader.ResultDocObject;
        }

        /// <summary>
        /// Returns an empty string when UBI throws, and GetDocObjectForRevision then replaces the
        /// blank id with "0".
        /// </summary>
        private static string GetRevUserId(Document currentDoc)
        {
            string revisionUserId = string.Empty;
            try
            {
                revisionUserId = currentDoc.GetRevisionUserId();
            }
            catch (UBIException)
            {
                // just catch this exception
                // some documents will cause an exception on GetRevisionUserId(), this is why we do not set anything here
            }

            return revisionUserId;
        }

        private static string GetRevUser(Document currentDoc)
        {
            string revisionUser = string.Empty;
            try
            {
                revisionUser = currentDoc.GetRevisionUser();
            }
            catch (UBIException)
            {
                // just catch this exception
                // some documents will cause an exception on GetRevisionUser(), this is why we do not set anything here
            }

            return revisionUser;
        }

        /// <summary>
        /// Used for SvRevVersion and SvRevComment; a property that is not set comes back as an
        /// empty string.
        /// </summary>
        private static string GetRevValue(Document currentDoc, string valueName)
        {
            string svRevisionVersion = string.Empty;
            try
            {
                svRevisionVersion = currentDoc.GetPropertyU(valueName);
            }
            catch (UBIException)
            {
                // just catch this exception, is being thrown from UBI Library 
                // if nothing is set for the property. Don't set any value
            }

            return svRevisionVersion;
        }

        /// <summary>
        /// Normalises the reason code: "0" becomes "1", a blank value or a UBIException gives "3",
        /// and any other value passes through unchanged. Example: "2" stays "2".
        /// </summary>
        private static string GetRevReason(Document document)
        {
            string result;
            try
            {
                result = document.GetPropertyU("SvRevReason");
                if (result == "0")
                {
                    result = "1";
                }
                if (string.IsNullOrWhiteSpace(result))
                {
                    result = "3";
                }
            }
            catch (UBIException)
            {
                result = "3";
            }
            return result;
        }

        /// <summary>
        /// Entry point for one package list. Failures of single documents are logged and do not
        /// stop the loop. After all documents, non-Export runs strip blacklisted entries from the
        /// DOM and overwrite the input file with it.
        /// </summary>
        public static void ProcessXmlInputFile()
        {
            Console.Out.WriteLine("Processing {0}", GlobalProperties.XmlInputFilename);
            if (!File.Exists(GlobalProperties.XmlInputFilename))
            {
                Console.Out.WriteLine("  File not found");
                return;
            }

            var fileInfo = new FileInfo(GlobalProperties.XmlInputFilename);
            // Files shorter than 20 bytes are treated as empty and nothing is processed.
            if (fileInfo.Length < 20L)
            {
                Console.Out.WriteLine("  File empty");
                return;
            }

            // The blacklist is read once here, so ids appended while this run processes documents
            // only take effect in later runs and in RemoveAclDocumentFromXmlInput.
            string[] sourceIdBlacklist = new string[0];
            if (File.Exists(BlacklistFilePath))
            {
                sourceIdBlacklist = File.ReadAllLines(BlacklistFilePath);
            }
            else
            {
                Console.Out.WriteLine("No blacklist file present yet");
            }

            if (!sourceIdBlacklist.Any())
            {
                Console.Out.WriteLine("blacklist file empty");
            }

            // The deserialized list gives typed access to each entry, while the DOM loaded below
            // is the copy that gets edited and written back.
            global::PeldeRel.Business.Indexing.XmlDokumentliste xmlDokList = GetXmlDocumentsFromFile(GlobalProperties.XmlInputFilename);

            // now for DOM/XPath access
            var doc = new XmlDocument();
            using (var stream = new StreamReader(GlobalProperties.XmlInputFilename, System.Text.Encoding.GetEncoding(1252)))
            {
                XmlReader reader = XmlReader.Create(stream, XmlSettings.XmlReaderStandardSettings);
                doc.Load(reader);

                var allDocNodes = doc.SelectNodes("/XmlDokumentliste/XmlDocument");

                if (allDocNodes == null)
                {
                    Console.Error.WriteLine("No document nodes found in import file");
                    return;
                }

                Console.Out.WriteLine("{0} documents in XML file", allDocNodes.Count);
                int documentCounter = 0;

                // Pairs the i-th deserialized entry with the i-th XmlDocument node, so both
                // readings of the file must list the documents in the same order; the count comes
                // from the deserialized list.
                for (int i = 0, count = xmlDokList.XmlDocument.Count; i < count; i++)
                {
                    // Every log call further down reads the current entry from this shared
                    // property, so it must be set before the document is processed.
                    GlobalProperties.XmlDocument = xmlDokList.XmlDocument[i];

                    // Passed 0-based; ProcessXmlInputFileDocument increments its own copy.
                    int currentDocumentCounter = documentCounter++;
                    XmlNode currentDoc = allDocNodes[i];

                    ProcessXmlInputFileDocument(currentDocumentCounter, currentDoc, sourceIdBlacklist);
                }

                // Runs on the DOM's node list after every document has had its chance to append to
                // the blacklist.
                if (GlobalProperties.ExportMode != ExportMode.Export)
                {
                    RemoveAclDocumentFromXmlInput(allDocNodes);
                }
            }

            Console.Out.WriteLine("Finished processing documents");


            // Overwrites the input file in place, indented and UTF-8 encoded. This has to follow
            // the using block above, so that the read stream on the same file is closed first.
            if (GlobalProperties.ExportMode != ExportMode.Export)
            {
                Console.Out.WriteLine("Writing XmlDocumentList...");
                using (var xmlTextWriter = new XmlTextWriter(GlobalProperties.XmlInputFilename, System.Text.Encoding.UTF8))
                {
                    xmlTextWriter.Formatting = Formatting.Indented;
                    xmlTextWriter.Indentation = 2;
                    doc.Save(xmlTextWriter);
                }
            }
            Console.Out.WriteLine("That's it");
        }

        /// <summary>
        /// Only exceptions that IsSystemException rejects are caught and printed; all others
        /// propagate.
        /// </summary>
        public static void Logout()
        {
            try
            {
                SaperionAccess.SapApp.Logout();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                Console.Error.WriteLine("Logout failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the package list as UTF-8 into the XmlDokumentliste object graph that provides the
        /// typed entry for each document.
        /// </summary>
        private static global::PeldeRel.Business.Indexing.XmlDokumentliste GetXmlDocumentsFromFile(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Open))
            {
                using (var xmlFile = new StreamReader(fileStream, System.Text.Encoding.UTF8))
                {
                    var serializer = new XmlSerializer(typeof(global::PeldeRel.Business.Indexing.XmlDokumentliste));
                    return serializer.Deserialize(xmlFile) as global::PeldeRel.Business.Indexing.XmlDokumentliste;
                }
            }
        }

        /// <summary>
        /// Empties, rather than removes, every XmlDocument node whose Uniquedokid matches an ACL
        /// blacklist entry, so the written list keeps an empty element in its place. Remove(36)
        /// keeps the first 36 characters of a line as the id, so each blacklist line must be at
        /// least that long.
        /// </summary>
        private static void RemoveAclDocumentFromXmlInput(XmlNodeList allDocNodes)
        {
            List<string> aclDocuments = GetAclProtectedDocument();

            if (aclDocuments.Count == 0)
            {
                return;
            }

            aclDocuments.ForEach(aclDocUniqueDokId =>
            {
                var uniqueDokId = aclDocUniqueDokId.Remove(36);

                foreach (XmlNode docNode in allDocNodes)
                {
                    var docUniqueDokId = docNode["Uniquedokid"]?.InnerText ?? InvalidUid;
                    if (docUniqueDokId.Equals(uniqueDokId))
                    {
                        docNode.RemoveAll();
                    }
                }
            });
        }

        /// <summary>
        /// Exports one package entry. Entries without an id or on the blacklist are skipped. If the
        /// archive query finds no row, the ACL list is logged and the id blacklisted. Otherwise the
        /// newest readable revision is loaded, the DocObject tree with its history is built under a
        /// timeout and saved, and then either the entry is rewritten via XSLT or file counts are
        /// recorded.
        /// </summary>
        private static void ProcessXmlInputFileDocument(int documentCounter, XmlNode currentDoc, string[] uniqueDokIdBlacklist)
        {
            using var trace = DmsRecorder.RecordScope(Reasons.MethodInvocation, global::PeldeRel.Base.Interface.OpCodes.Migration.ExportDocuments.PeldeRelModule.ProcessXmlInputFileDocument, null);
            // Makes the counter 1-based, so the memory collection at the end runs after documents
            // 5, 10, 15 and so on.
            documentCounter++;

            if (currentDoc["Uniquedokid"] == null)
            {
                return;
            }

            string uniqueDokId = currentDoc["Uniquedokid"]?.InnerText ?? InvalidUid;
            trace.RecordInformation(uniqueDokId);
            // Missing DokumenteId or XhDoc default to "0"; for DokumenteId that makes
            // GetConditionToSelectDocument select by UNIQUE_DOK_ID.
            string dmsDokuId = currentDoc["DokumenteId"]?.InnerText ?? "0";
            string xhDoc = currentDoc["XhDoc"]?.InnerText ?? "0";

            if (string.IsNullOrEmpty(uniqueDokId))
            {
                Console.Error.WriteLine("Error: Input file contains a document without UNIQUE_DOK_ID. Ignoring.");
                return;
            }

            // A substring match on whole blacklist lines, so a line written with the "- Check ACL
            // rights" suffix still matches the bare id.
            if (uniqueDokIdBlacklist.Any(c => c.Contains(uniqueDokId)))
            {
                Console.Out.WriteLine("Skipping document {0}/{1} since it is blacklisted", uniqueDokId, dmsDokuId);
                return;
            }

            Console.Out.WriteLine("Processing document with UNIQUE_DOK_ID={0}, DOKU_NR={1}", uniqueDokId, dmsDokuId);

            string resultTable = GlobalMethods.GetExportTableName();
            string resultCondition = GetConditionToSelectDocument(uniqueDokId, dmsDokuId);

            using (Cursor resultCursor = SaperionAccess.SapApp.SelectSQL(resultTable, resultCondition))
            {
                // The log treats a missing row as missing ACL rights; SYSACLLIST is read straight
                // from the database for the message, and the id is blacklisted so later runs skip
                // it.
                if (!resultCursor.First())
                {
                    string aclDoc = GetAclProtectedDocFromDb(uniqueDokId, resultTable);
                    GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.UdidNichtGefundenOderFehlendeAclRechte, $"Dokument: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid}, DOKU_NR={GlobalProperties.XmlDocument.Externedokid} " + "konnte nicht geladen werden. Fehlende ACL Rechte - " + aclDoc, GlobalProperties.XmlDocument);
                    Console.Error.WriteLine("Error: Could not find Saperion document: UNIQUE_DOK_ID={0}, DOKU_NR={1} - Check ACL rights", uniqueDokId, dmsDokuId);
                    AddAclProtectedDocumentToBlacklist(uniqueDokId);
                    return;
                }

                // The token cancels after GlobalProperties.TimeOut and is shared by the fallback
                // revision walk and the whole history scan, so the limit covers the document as a
                // whole.
                using var tokenSource = new System.Threading.CancellationTokenSource(GlobalProperties.TimeOut);
                using (Document rootDocument = GetFirstNotCorruptedRevision(resultCursor, xhDoc, tokenSource.Token))
                {
                    try
                    {
                        if (rootDocument == null)
                        {
                            tokenSource.Token.ThrowIfCancellationRequested();
                            GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.KeineMitDefektenRevisionen, $"Dokument: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid}, " + $"DOKU_NR={GlobalProperties.XmlDocument.Externedokid} enthält nur defekte Revisionen.", GlobalProperties.XmlDocument);
                            Console.Error.WriteLine("Error: Could not read any revision: UNIQUE_DOK_ID={0}, DOKU_NR={1}", GlobalProperties.XmlDocument.Uniquedokid, GlobalProperties.XmlDocument.Externedokid);
                            IncreaseErrorCount();
                            return;
                        }
                        // Root properties are read with firstRevision false; the first-revision
                        // flag is only ever set on the revision copies built in
                        // GetDocObjectForRevision.
                        var rootDocObject = new DocObject(rootDocument, 0, 0)
                        {
                            IsRoot = 1,
                            Properties = PropertyReader.ReadProperties(rootDocument, uniqueDokId, isCurrentRevision: false),
                            RevisionCollection = ScanRevisionHistory(rootDocument, uniqueDokId, tokenSource.Token)
                        };

                        // An empty history means ScanRevisionHistory has already logged an error,
                        // and nothing is written for the document.
                        if (rootDocObject.RevisionCollection.Count > 0)
                        {
                            BoDocumentAclManager.SetDocumentAcl(rootDocObject);
                            var xmlDoc = rootDocObject.ToXmlDocument();
                            // The path is relative, so the file goes to the MediaData folder under
                            // the current working directory, which must already exist or Save
                            // throws.
                            xmlDoc.Save("MediaData\\Document_" + uniqueDokId + ".xml");

                            // The two mode checks exclude each other: Export mode only records
                            // file counts, every other mode only rewrites the package list entry.
                            if (GlobalProperties.ExportMode != ExportMode.Export)
                            {
                                DoXsltTransformation(currentDoc, xmlDoc, uniqueDokId, dmsDokuId);
                            }

                            if (GlobalProperties.ExportMode == ExportMode.Export)
                            {
                                SaveDocumentFileCounts(xmlDoc, uniqueDokId);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        HandleOperationCanceledException();
                    }
                    catch (Exception ex) when (!ex.IsSystemException())
                    {
                        Console.Error.WriteLine("Uncaught exception reading document {0} / {1} from medium: {2} - StackTrace: {3}", uniqueDokId, dmsDokuId, ex.Message, ex.StackTrace);
                    }
                }
            }

            // collect some memory every five documents
            if (documentCounter % 5 != 0)
            {
                return;
            }

            // The early returns above, for skipped, missing or defective documents, never reach
            // this collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Shared by the per-document handler and ScanRevisionHistory; the message takes the id
        /// from GlobalProperties.XmlDocument, so it names the entry currently being processed.
        /// </summary>
        private static void HandleOperationCanceledException()
        {
            GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.TimeOutBeimExportieren, $"Dokument: UNIQUE_DOK_ID= {GlobalProperties.XmlDocument.Uniquedokid} ist beim Exportieren auf TimeOut gelaufen.", GlobalProperties.XmlDocument);
            Console.Error.WriteLine("Timeout error while export document: UNIQUE_DOK_ID = {0}", GlobalProperties.XmlDocument.Uniquedokid);
        }

        /// <summary>
        /// Loads the document the cursor points at. If that throws a UBIException, it walks XREVISE
        /// back from the input's XhDoc to the first loadable older revision and opens that one,
        /// writing a change log that the newest revision was not taken over. Null means nothing
        /// loadable was found or the walk timed out.
        /// </summary>
        private static Document GetFirstNotCorruptedRevision(Cursor cursor, string xhDoc, System.Threading.CancellationToken token)
        {
            Document rootDocument = cursor.GetDocument();
            try
            {
                rootDocument.Load();
                return rootDocument;
            }
            catch (UBIException ex) when (!ex.IsSystemException())
            {
                rootDocument.Dispose();
                string revisionUid;
                try
                {
                    revisionUid = GetPreviousUidFromXRevise(xhDoc, token);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(revisionUid))
                {
                    return null;
                }

                // The walk has already loaded this UID once; LoadRevision loads it again into the
                // document that is returned, which the caller then owns.
                rootDocument = LoadRevision(revisionUid);

                if (rootDocument != null)
                {
                    GlobalServices.MigrationLogger.CreateAndInsertNewChangedLogForPaket(GlobalProperties.PaketNr, EnumAenderungsNummer.NeuesteRevisionNichtUebernommen, "Die neueste Revision konnte nicht übernommen werden.", GlobalProperties.XmlDocument);
                }

                return rootDocument;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when UBI cannot load the UID.
        /// </summary>
        private static Document LoadRevision(string xhDoc)
        {
            try
            {
                var document = new Document();
                document.SetDirectUID(xhDoc);
                document.Load();
                return document;
            }
            catch (UBIException)
            {
                return null;
            }
        }

        /// <summary>
        /// On an IOException it waits five seconds and tries once more; a second failure propagates
        /// to the caller.
        /// </summary>
        private static void AddAclProtectedDocumentToBlacklist(string uniqueDokId)
        {
            try
            {
                TryAddProtectedDocumentToBlacklist(BlacklistFilePath, uniqueDokId);
            }
            catch (IOException)
            {
                System.Threading.Thread.Sleep(5000);
                TryAddProtectedDocumentToBlacklist(BlacklistFilePath, uniqueDokId);
            }
        }

        /// <summary>
        /// GetAclProtectedDocument filters on the "- Check ACL rights" suffix, and
        /// RemoveAclDocumentFromXmlInput strips it with Remove(36).
        /// </summary>
        private static void TryAddProtectedDocumentToBlacklist(string blacklistFilepath, string uniqueDokId)
        {
            using StreamWriter sw = File.AppendText(blacklistFilepath);
            sw.WriteLine(uniqueDokId + "- Check ACL rights");
        }

        /// <summary>
        /// Returns only the blacklist lines that carry the ACL suffix; a missing file gives an
        /// empty list.
        /// </summary>
        private static List<string> GetAclProtectedDocument()
        {
            var aclDoc = new List<string>();

            if (File.Exists(BlacklistFilePath))
            {
                aclDoc.AddRange(File.ReadAllLines(BlacklistFilePath).Where(c => c.Contains("- Check ACL rights")));
            }

            return aclDoc;
        }

        /// <summary>
        /// Reads SYSACLLIST for the id from the given export table over its own connection; a
        /// missing row or a NULL value gives an empty string, which still goes into the log text.
        /// </summary>
        private static string GetAclProtectedDocFromDb(string uniqueDokId, string table)
        {
            string aclDocument;

            string query = "select SYSACLLIST from " + table + " where UNIQUE_DOK_ID = @uniqueDokId";

            Guard.ArgumentNotNull(query, "sqlCommandText");

            using (var sqlConnection = GlobalServices.DmsClassicConnectionController.OpenDmsDbConnection())
            {
                using (var sqlCommand = new SqlCommand(query, sqlConnection))
                {
                    sqlCommand.Parameters.Add(new SqlParameter("uniqueDokId", uniqueDokId));
                    aclDocument = sqlCommand.ExecuteScalar()?.ToString() ?? string.Empty;
                }
            }

            return aclDocument;
        }

        /// <summary>
        /// Rewrites the package list entry from the exported XML. The old structure and revision
        /// nodes are removed only after the transform has been loaded, so a failing XSLT leaves the
        /// entry untouched. A failure after that point leaves the entry partly rewritten; in both
        /// cases only an error log is written.
        /// </summary>
        private static void DoXsltTransformation(XmlNode currentDoc, XmlDocument xmlDoc, string uniqueDokId, string dmsDokuNr)
        {
            try
            {
                XslCompiledTransform xslt = XslCompiledTransform();
                using var ms = new MemoryStream();
                // Individual fields are merged into the exported XML before the transform so the
                // stylesheet sees the combined values; xmlDoc was saved earlier, so the saved file
                // does not contain them.
                AddIndividualFields(xmlDoc);
                xslt.Transform(xmlDoc, null, ms);
                var transformedXml = new XmlDocument();
                // The stream must be rewound after Transform has written to it, or the reader
                // would start at its end.
                ms.Seek(0, SeekOrigin.Begin);

                using (var reader = XmlReader.Create(ms, XmlSettings.XmlReaderStandardSettings))
                {
                    transformedXml.Load(reader);
                }

                RemoveOldStructureNodes(currentDoc);

                // Paths are corrected in the transformed copy before its nodes are imported into
                // the list.
                CorrectStructurePaths(transformedXml);
                AddNewStructureNodes(currentDoc, transformedXml);
                RemoveInvalidRevisions(currentDoc);
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                GlobalServices.MigrationLogger.CreateAndInsertNewErrorLogForPaket(GlobalProperties.PaketNr, EnumFehlerNummer.XsltTransformationFehlgeschlagen, $"XSLT-Transformation fehlgeschlagen", GlobalProperties.XmlDocument);
                Console.Error.WriteLine("Error on XML transformation of document {0}/{1}: {2}", uniqueDokId, dmsDokuNr, ex.Message);
            }
        }

        /// <summary>
        /// For each configured mapping, copies the text of every element named by the key into a
        /// sibling named DbName: appended with a space if that sibling exists, otherwise in a new
        /// element created right after the source element. Stichworte values also get the mapping
        /// title in brackets, and the result is cut to 255 characters. Example: existing Stichworte
        /// "A", field text "B", title "T" gives "A B (T)".
        /// </summary>
        private static void AddIndividualFields(XmlDocument xmlDoc)
        {
            foreach (FieldMapping<string, FieldMappingEntry> individualFieldMapping in IndividualFieldReader.IndividualFieldMappings.XmlKeyValueListEntry)
            {
                var individualFields = xmlDoc.SelectNodes($@"//{individualFieldMapping.Key}");
                if (individualFields is null)
                {
                    continue;
                }

                foreach (XmlNode individualField in individualFields)
                {
                    // The indexer finds the first child named DbName, so once a node has been
                    // created after the first field, later fields under the same parent append to
                    // it instead of creating another.
                    XmlNode? parent = individualField.ParentNode?[individualFieldMapping.Value.DbName];
                    if (parent is not null)
                    {
                        if (!string.IsNullOrEmpty(individualField.InnerText))
                        {
                            parent.InnerText += " " + individualField.InnerText;
                            if (individualFieldMapping.Value.DbName == "Stichworte")
                            {
                                parent.InnerText += $" ({individualFieldMapping.Value.Title})";
                            }
                            // The cut applies to the combined text, so values appended later and
                            // the title can be lost.
                            if (parent.InnerText.Length > 255)
                            {
                                parent.InnerText = parent.InnerText.Substring(0, 255);
                            }
                        }
                        continue;
                    }

                    if (!string.IsNullOrEmpty(individualField.InnerText))
                    {
                        XmlNode? node = xmlDoc.CreateNode(XmlNodeType.Element, individualFieldMapping.Value.DbName, "");
                        node.InnerText = individualField.InnerText;
                        if (individualFieldMapping.Value.DbName == "Stichworte")
                        {
                            node.InnerText += $" ({individualFieldMapping.Value.Title})";
                        }
                        if (node.InnerText.Length > 255)
                        {
                            node.InnerText = node.InnerText.Substring(0, 255);
                        }
                        individualField.ParentNode?.InsertAfter(node, individualField);
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes every Dateipfad that is not a GUID with the package number as a folder, e.g.
        /// PaketNr 12 and "a\b.pdf" give "12\a\b.pdf". GUID values stay as they are, and
        /// Path.Combine returns a rooted path unchanged.
        /// </summary>
        private static void CorrectStructurePaths(XmlNode currentDoc)
        {
            var paths = currentDoc.SelectNodes("//Dateipfad");
            if (paths != null)
            {
                foreach (XmlNode path in paths)
                {
                    if (!Guid.TryParse(path.InnerText, out _))
                    {
                        path.InnerText = Path.Combine(GlobalProperties.PaketNr.ToString(), path.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the transformed XmlStrukturElement and XmlRevision nodes into the list's DOM
        /// after the entry's existing children; ImportNode is needed because those nodes belong to
        /// another XmlDocument.
        /// </summary>
        private static void AddNewStructureNodes(XmlNode currentDoc, XmlDocument transformedXml)
        {
            var newStructureNodes = transformedXml.SelectNodes("/XmlDokumentliste/XmlDocument/XmlStrukturElement");
            if (newStructureNodes != null)
            {
                foreach (XmlNode newStrukturNode in newStructureNodes)
                {
                    XmlNode? importNode = currentDoc.OwnerDocument?.ImportNode(newStrukturNode, true);
                    if (importNode != null)
                    {
                        currentDoc.AppendChild(importNode);
                    }
                }
            }

            var newRevisionNodes = transformedXml.SelectNodes("/XmlDokumentliste/XmlDocument/XmlRevision");
            if (newRevisionNodes != null)
            {
                foreach (XmlNode newRevisionNode in newRevisionNodes)
                {
                    XmlNode? importNode = currentDoc.OwnerDocument?.ImportNode(newRevisionNode, true);
                    if (importNode != null)
                    {
                        currentDoc.AppendChild(importNode);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entry's direct XmlStrukturElement and XmlRevision children so the transformed nodes
        /// do not duplicate them.
        /// </summary>
        private static void RemoveOldStructureNodes(XmlNode currentDoc)
        {
            var oldStructureNodes = currentDoc.SelectNodes(@"XmlStrukturElement");
            if (oldStructureNodes is not null)
            {
                foreach (XmlNode strukturNode in oldStructureNodes)
                {
                    currentDoc.RemoveChild(strukturNode);
                }
            }

            var oldRevisionNodes = currentDoc.SelectNodes(@"XmlRevision");
            if (oldRevisionNodes is not null)
            {
                foreach (XmlNode revisionNode in oldRevisionNodes)
                {
                    currentDoc.RemoveChild(revisionNode);
                }
            }
        }

        /// <summary>
        /// Drops imported revisions in which all four checked fields are missing or empty; a
        /// revision with any one of them filled is kept.
        /// </summary>
        private static void RemoveInvalidRevisions(XmlNode currentDoc)
        {
            var revisionNodes = currentDoc.SelectNodes(@"XmlRevision");
            if (revisionNodes == null)
            {
                return;
            }

            foreach (XmlNode revisionNode in revisionNodes)
            {
                if (IsInvalidRevision(revisionNode))
                {
                    currentDoc.RemoveChild(revisionNode);
                }
            }
        }

        private static bool IsInvalidRevision(XmlNode xmlNode)
        {
            return IsInnerTextEmpty(xmlNode, @"XmlDocument/Externedokid") &&
                   IsInnerTextEmpty(xmlNode, @"XmlDocument/Uniquedokid") &&
                   IsInnerTextEmpty(xmlNode, @"XmlDocument/Beschreibung") &&
                   IsInnerTextEmpty(xmlNode, @"XmlDocument/XmlBereich/Bezeichnung");
        }

        private static bool IsInnerTextEmpty(XmlNode xmlNode, string path)
        {
            XmlNode? node = xmlNode.SelectSingleNode(path);
            return node == null || string.IsNullOrEmpty(node.InnerText);
        }

        /// <summary>
        /// Builds the stylesheet anew for every document. A file next to the executing assembly
        /// takes precedence; otherwise the embedded resource ExportDocuments.&lt;name&gt; is used,
        /// and a missing resource throws. IsBeleg selects the Belege variant.
        /// </summary>
        private static XslCompiledTransform XslCompiledTransform()
        {
            var xslt = new XslCompiledTransform();

            string xsltFileName = GlobalProperties.IsBeleg ? "DocumentConverterBelege.xslt" : "DocumentConverter.xslt";
            string baseDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) ?? ".";
            string possibleConvertedXsltFilePath = Path.Combine(baseDirectory, xsltFileName);

            if (File.Exists(possibleConvertedXsltFilePath))
            {
                using var streamReader = new StreamReader(possibleConvertedXsltFilePath);
                using (XmlReader xmlReader = XmlReader.Create(streamReader, XmlSettings.XmlReaderStandardSettings))
                {
                    xslt.Load(xmlReader);
                }
            }
            else
            {
                using var resStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ExportDocuments." + xsltFileName);
                if (resStream is null)
                {
                    throw new MissingManifestResourceException("Error accessing manifest resource stream named ExportDocuments." + xsltFileName);
                }
                using (XmlReader xmlReader = XmlReader.Create(resStream, XmlSettings.XmlReaderStandardSettings))
                {
                    xslt.Load(xmlReader);
                }
            }

            return xslt;
        }

        /// <summary>
        /// Builds the selection condition for the archive query. A DokumenteId other than "0" that
        /// consists only of digits selects by BELEG_NR or DOKU_NR, depending on IsBeleg; anything
        /// else selects by UNIQUE_DOK_ID, with single quotes doubled. Example: "4711" gives
        /// DOKU_NR=4711, while "0" or "A12" gives UNIQUE_DOK_ID='&lt;id&gt;'.
        /// </summary>
        private static string GetConditionToSelectDocument(string uniqueDokId, string dmsDokuNr)
        {
            string condition;
            if (!dmsDokuNr.Equals("0", StringComparison.InvariantCultureIgnoreCase) && dmsDokuNr.Length > 0 && dmsDokuNr.All(char.IsDigit))
            {
                condition = GlobalProperties.IsBeleg ? "BELEG_NR=" + dmsDokuNr : "DOKU_NR=" + dmsDokuNr;
            }
            else
            {
                condition = "UNIQUE_DOK_ID='" + uniqueDokId.Replace("'", "''") + "'";
            }

            return condition;
        }

        /// <summary>
        /// Counts the distinct files of the exported revisions and appends
        /// "&lt;id&gt;|&lt;count&gt;" to &lt;ImportPath&gt;\&lt;list name&gt;AnzahlDateien.txt.
        /// Sub-documents with Objekt-Typ 14 or without a filename element are not counted, and
        /// duplicates are collapsed through Distinct, which relies on DocObjectKey's equality.
        /// </summary>
        private static void SaveDocumentFileCounts(XmlDocument xmlDocument, string uniqueDokId)
        {
            try
            {
                XPathNavigator navigator = xmlDocument.CreateNavigator();
                if (navigator is not null)
                {
                    XPathNodeIterator iterator = navigator.Select("/document/revisions/revision/document/subdocuments/document[not(@Objekt-Typ='14')]");
                    var fileIds = new List<DocObjectKey>();
                    while (iterator.MoveNext())
                    {
                        XPathNavigator docNode = iterator.Current!;
                        string? fileName = docNode.SelectSingleNode(@"filename")?.Value;
                        if (fileName is not null)
                        {
                            // The attributes are parsed with int.Parse, so a missing or
                            // non-numeric id throws; the catch below then prints an error and no
                            // count line is written for the document.
                            int serverId = int.Parse(docNode.GetAttribute("Server-ID", string.Empty));
                            int mediumId = int.Parse(docNode.GetAttribute("Medium-ID", string.Empty));
                            int objektId = int.Parse(docNode.GetAttribute("Objekt-ID", string.Empty));

                            fileIds.Add(new DocObjectKey() {ServerId = serverId, MediumId = mediumId, ObjektId = objektId,Filename = fileName});
                        }
                    }

                    using StreamWriter sw = File.AppendText(Path.Combine(GlobalProperties.ImportPath, Path.GetFileNameWithoutExtension(GlobalProperties.XmlInputFilename) + "AnzahlDateien.txt"));
                    sw.WriteLine($"{uniqueDokId}|{fileIds.Distinct().Count()}");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error counting document files " + uniqueDokId + ": " + ex.Message);
            }
        }
    }
}
