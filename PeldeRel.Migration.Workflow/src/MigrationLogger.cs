/*
 * The migration log: the documents that failed (error list, with a temporary list for the entries
 * being retried) and the documents that were changed on the way (change list). Both lists are kept
 * as XML files (List<MigrationLog>) in the import folder, DocumentErrorLog.xml and
 * DocumentChangeLog.xml; each packet's export program, whose ImportPath is the packet's folder
 * (import\<packet>\), writes the same two files there, which ImportErrorLogFromPaket and
 * ImportChangeLogFromPaket take over.
 * CommitLogging writes the lists; InitialReadLists and ReadListsFromFile read them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Workflow
{
    [Service(typeof(IMigrationLogger))]
    public class MigrationLogger : IMigrationLogger
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<MigrationLog>));

        public string ImportPath { get; set; }

        public string LogErrorFileName => "DocumentErrorLog.xml";

        public string LogChangedFileName => "DocumentChangeLog.xml";

        public List<MigrationLog> DocumentErrorList { get; } = new List<MigrationLog>();

        public List<MigrationLog> DocumentErrorListTemp { get; } = new List<MigrationLog>();

        public List<MigrationLog> DocumentChangedList { get; } = new List<MigrationLog>();

        /// <summary>Reads both lists where they are still empty (the first use of the logger).</summary>
        public void InitialReadLists()
        {
            if (DocumentErrorList.Count == 0)
            {
                Replace(DocumentErrorList, ReadFile(LogErrorFileName));
            }

            if (DocumentChangedList.Count == 0)
            {
                Replace(DocumentChangedList, ReadFile(LogChangedFileName));
            }
        }

        /// <summary>Reads both lists anew from their files.</summary>
        public void ReadListsFromFile()
        {
            Replace(DocumentErrorList, ReadFile(LogErrorFileName));
            Replace(DocumentChangedList, ReadFile(LogChangedFileName));
        }

        /// <summary>The change list with one entry per document and reason (a document changed twice for one reason shows once).</summary>
        public List<MigrationLog> GetDocumentChangedListFilteredForUi()
        {
            lock (DocumentChangedList)
            {
                return DocumentChangedList.GroupBy(entry => new { entry.UniqueDocId, entry.AenderungsNummer }).Select(group => group.Last()).ToList();
            }
        }

        public void CreateAndInsertNewErrorLog(EnumFehlerNummer fehlerNummer, string fehlerText, XmlDocument xmlDocument)
        {
            InsertInErrorLogList(new List<MigrationLog> { CreateErrorLog(fehlerNummer, fehlerText, xmlDocument) });
        }

        public void CreateAndInsertNewErrorLogRange(EnumFehlerNummer fehlerNummer, string fehlerText, IReadOnlyList<XmlDocument> xmlDocuments)
        {
            InsertInErrorLogList(xmlDocuments.Select(xmlDocument => CreateErrorLog(fehlerNummer, fehlerText, xmlDocument)).ToList());
        }

        public void CreateAndInsertNewErrorLogForPaket(int paketNr, EnumFehlerNummer fehlerNummer, string fehlerText, XmlDocument xmlDocument)
        {
            AppendToPaketFile(LogErrorFileName, CreateErrorLog(fehlerNummer, fehlerText, xmlDocument));
        }

        public void CreateAndInsertNewChangedLogForPaket(int paketNr, EnumAenderungsNummer aenderungsNummer, string text, XmlDocument xmlDocument)
        {
            var entry = CreateErrorLog(EnumFehlerNummer.ChangedAttribute, text, xmlDocument);
            entry.AenderungsNummer = aenderungsNummer;
            AppendToPaketFile(LogChangedFileName, entry);
        }

        /// <summary>Adds the entries to the error list; an entry for a document already listed replaces the old one.</summary>
        public void InsertInErrorLogList(List<MigrationLog> migrationLogs)
        {
            lock (DocumentErrorList)
            {
                foreach (var migrationLog in migrationLogs)
                {
                    DocumentErrorList.RemoveAll(entry => entry.UniqueDocId == migrationLog.UniqueDocId && entry.DokNr == migrationLog.DokNr);
                    DocumentErrorList.Add(migrationLog);
                }
            }
        }

        public void RemoveFromErrorList(MigrationLog migrationLog)
        {
            lock (DocumentErrorList)
            {
                DocumentErrorList.RemoveAll(entry => entry.UniqueDocId == migrationLog.UniqueDocId && entry.DokNr == migrationLog.DokNr);
            }
        }

        public void InsertErrorLogInErrorLogTemp(MigrationLog migrationLog)
        {
            lock (DocumentErrorListTemp)
            {
                DocumentErrorListTemp.Add(migrationLog);
            }
        }

        public void ClearErrorListTemp()
        {
            lock (DocumentErrorListTemp)
            {
                DocumentErrorListTemp.Clear();
            }
        }

        /// <summary>Reads a list of log entries from its XML text (as the export programs write it).</summary>
        /// <summary>A list of entries: its XML, or the file that holds it (the delta export's file).</summary>
        public List<MigrationLog> ReadList(string xml)
        {
            if (!string.IsNullOrWhiteSpace(xml) && !xml.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                xml = File.Exists(xml) ? File.ReadAllText(xml) : null;
            }

            if (string.IsNullOrWhiteSpace(xml))
            {
                return new List<MigrationLog>();
            }

            using (var reader = new StringReader(xml))
            {
                return (List<MigrationLog>)Serializer.Deserialize(reader);
            }
        }

        public void ImportErrorLogFromPaket(int paketNr)
        {
            InsertInErrorLogList(ReadFile(Path.Combine(paketNr.ToString(System.Globalization.CultureInfo.InvariantCulture), LogErrorFileName)));
        }

        public void ImportChangeLogFromPaket(int paketNr)
        {
            var entries = ReadFile(Path.Combine(paketNr.ToString(System.Globalization.CultureInfo.InvariantCulture), LogChangedFileName));
            lock (DocumentChangedList)
            {
                DocumentChangedList.AddRange(entries);
            }
        }

        /// <summary>Writes both lists to their files in the import folder.</summary>
        public void CommitLogging()
        {
            WriteFile(LogErrorFileName, DocumentErrorList);
            WriteFile(LogChangedFileName, DocumentChangedList);
        }

        public void ResetToStandardSettings()
        {
            Replace(DocumentErrorList, new List<MigrationLog>());
            Replace(DocumentChangedList, new List<MigrationLog>());
            ClearErrorListTemp();
        }

        private static MigrationLog CreateErrorLog(EnumFehlerNummer fehlerNummer, string fehlerText, XmlDocument xmlDocument) =>
            new MigrationLog
            {
                UniqueDocId = xmlDocument.Uniquedokid,
                DokNr = xmlDocument.Externedokid,
                Beschreibung = xmlDocument.Beschreibung,
                Bereichsbezeichung = xmlDocument.XmlBereich?.Bezeichnung,
                KorrespondenzPartnerNummer = xmlDocument.XmlProbject?.Bezeichnung,
                KorrespondenzPartnerBezeichung = xmlDocument.XmlProbject?.Bezeichnung2,
                FehlerNummer = fehlerNummer,
                FehlerText = fehlerText,
            };

        /// <summary>The packet's export program runs with the packet's folder (import\&lt;packet&gt;\) as its ImportPath.</summary>
        private void AppendToPaketFile(string fileName, MigrationLog entry)
        {
            var entries = ReadFile(fileName);
            entries.Add(entry);
            WriteFile(fileName, entries);
        }

        private static void Replace(List<MigrationLog> list, List<MigrationLog> entries)
        {
            lock (list)
            {
                list.Clear();
                list.AddRange(entries);
            }
        }

        private List<MigrationLog> ReadFile(string fileName)
        {
            var path = ImportPath == null ? null : Path.Combine(ImportPath, fileName);
            if (path == null || !File.Exists(path))
            {
                return new List<MigrationLog>();
            }

            using (var reader = new StreamReader(path))
            {
                return (List<MigrationLog>)Serializer.Deserialize(reader);
            }
        }

        private void WriteFile(string fileName, List<MigrationLog> list)
        {
            if (ImportPath == null)
            {
                throw new InvalidOperationException("The migration log has no import path.");
            }

            Directory.CreateDirectory(ImportPath);
            List<MigrationLog> copy;
            lock (list)
            {
                copy = new List<MigrationLog>(list);
            }

            using (var writer = new StreamWriter(Path.Combine(ImportPath, fileName)))
            {
                Serializer.Serialize(writer, copy);
            }
        }
    }
}
