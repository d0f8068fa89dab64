// Stand-in for the new DMS: the documents of the business layer, the rows of TORDEREL.u_dok_dokumente in the active
// data path's DOKORG database. A data path without a DOKORG.mdf holds no documents. The stand-in's table keeps no
// deleted documents, so withDeleted changes nothing.
// The imports of the classic export: a packet's documents (XmlDokumentliste) become rows of u_dok_dokumente (a
// document already there by its guid is updated: delta and repair runs), each in the area (bereich) of the DMS domain
// the migration mapped its classic area (XmlBereich's Bereicheid) to, by the mapping the migration keeps in the import
// folder's MigrationSettings\Domains.xml (none where its area is not mapped); their exported files (MediaData) rows of
// u_dok_dateien; the master-data files (filing plan, states, users, clients...) are kept entry by entry (each child
// element of the file's root) in u_dok_stammdaten under the file's kind. The stand-in keeps no revisions, black
// markers or tasks; their flags change nothing. An entry without a document guid (the document export's empty entry of
// a document it could not export) is skipped.
namespace PeldeRel.Business.Indexing
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using PeldeRel.Business.Retrieval;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDocumentManager))]
    public class DocumentManager : IDocumentManager
    {
        private readonly ConnectionController connectionController;

        public DocumentManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public int GetDocumentCount(IQueryConditions queryConditions, bool withDeleted = false)
        {
            if (!File.Exists(this.connectionController.DokorgPath))
            {
                return 0;
            }

            var connection = this.Open();
            using (var command = connection.CreateCommand())
            {
                var conditions = (queryConditions?.Conditions ?? new QueryConditions().Conditions).ToList();
                command.CommandText = "SELECT COUNT(*) FROM TORDEREL.u_dok_dokumente"
                    + (conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", conditions.Select((c, i) => "[" + c.Key.Replace("]", "]]") + "] = @p" + i)));
                for (var i = 0; i < conditions.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, conditions[i].Value);
                }

                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }

        public DmsDocument GetDocument(Guid uniqueDocumentId)
        {
            if (!File.Exists(this.connectionController.DokorgPath))
            {
                return null;
            }

            this.EnsureTables();
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "SELECT id, externedokid, beschreibung FROM TORDEREL.u_dok_dokumente WHERE uniquedokid = @guid";
                command.Parameters.AddWithValue("@guid", uniqueDocumentId.ToString());
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read()
                        ? new DmsDocument { Id = System.Convert.ToInt32(reader[0]), UniqueDocumentId = uniqueDocumentId, ExternalDocumentId = System.Convert.ToInt32(reader[1]), Description = reader[2] as string }
                        : null;
                }
            }
        }

        public void ImportXmlDocuments(string fileName, bool importRevisions, bool withBlackmarker, bool createTasks, out DateTime deltaDate)
        {
            deltaDate = DateTime.MinValue;
            this.EnsureTables();
            var connection = this.Open();
            var mapping = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(fileName))) ?? string.Empty, "MigrationSettings", "Domains.xml");
            var domains = File.Exists(mapping) ? XElement.Load(mapping).Elements("MappingEntry").ToDictionary(e => (int)e.Attribute("key"), e => (string)e.Attribute("value")) : new Dictionary<int, string>();
            // an entry without a document id (one the document export could not export) is no document
            foreach (var document in ReadPacket(fileName).Where(d => d.Uniquedokid != Guid.Empty))
            {
                deltaDate = document.Aenderungsdatum > deltaDate ? document.Aenderungsdatum : deltaDate;
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM TORDEREL.u_dok_dokumente WHERE uniquedokid = @guid";
                    command.Parameters.AddWithValue("@guid", document.Uniquedokid.ToString());
                    var exists = System.Convert.ToInt32(command.ExecuteScalar()) > 0;
                    command.CommandText = exists
                        ? "UPDATE TORDEREL.u_dok_dokumente SET externedokid = @ext, beschreibung = @text, bereich = @area, mandant = @client, erstelldatum = @created, aenderungsdatum = @changed WHERE uniquedokid = @guid"
                        : "INSERT INTO TORDEREL.u_dok_dokumente (id, uniquedokid, externedokid, beschreibung, bereich, mandant, erstelldatum, aenderungsdatum) VALUES (@id, @guid, @ext, @text, @area, @client, @created, @changed)";
                    command.Parameters.AddWithValue("@id", exists ? 0 : this.NextId("u_dok_dokumente"));
                    command.Parameters.AddWithValue("@ext", document.Externedokid);
                    command.Parameters.AddWithValue("@text", (object)document.Beschreibung ?? DBNull.Value);
                    command.Parameters.AddWithValue("@area", document.XmlBereich != null && domains.TryGetValue(document.XmlBereich.Bereicheid, out var area) ? area : (object)DBNull.Value);
                    command.Parameters.AddWithValue("@client", (object)document.XmlProbject?.Bezeichnung ?? DBNull.Value);
                    command.Parameters.AddWithValue("@created", document.Erstelldatum == DateTime.MinValue ? (object)DBNull.Value : document.Erstelldatum);
                    command.Parameters.AddWithValue("@changed", document.Aenderungsdatum == DateTime.MinValue ? (object)DBNull.Value : document.Aenderungsdatum);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The files the document export wrote for the packet's documents: the entries' XmlStrukturElement/Dateipfad
        /// (relative to the import folder, the packet folder's parent).</summary>
        public void ImportXhDocs(string fileName)
        {
            this.EnsureTables();
            var importFolder = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(fileName))) ?? string.Empty;
            var connection = this.Open();
            foreach (var document in XElement.Load(fileName).Elements("XmlDocument"))
            {
                var guid = (string)document.Element("Uniquedokid");
                foreach (var path in document.Elements("XmlStrukturElement").Select(e => (string)e.Element("Dateipfad")).Where(p => !string.IsNullOrEmpty(p)))
                {
                    var file = Path.Combine(importFolder, path.Replace('\\', Path.DirectorySeparatorChar));
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "DELETE FROM TORDEREL.u_dok_dateien WHERE uniquedokid = @guid AND datei = @file";
                        command.Parameters.AddWithValue("@guid", guid);
                        command.Parameters.AddWithValue("@file", path);
                        command.ExecuteNonQuery();
                        command.CommandText = "INSERT INTO TORDEREL.u_dok_dateien (uniquedokid, datei, groesse) VALUES (@guid, @file, @size)";
                        command.Parameters.AddWithValue("@size", File.Exists(file) ? new FileInfo(file).Length : 0L);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        public void ImportXmlAblagerahmen(string fileName, bool deleteArp, bool withDocumentIndex)
        {
            if (deleteArp)
            {
                this.ClearMasterData("Ablagerahmen");
            }

            this.ImportMasterData("Ablagerahmen", fileName);
        }

        public void ImportXmlAblagerahmenDomainChanger(string fileName) => this.ImportMasterData("AblagerahmenDomainChanger", fileName);

        public void ImportXmlDocumentStates(string fileName) => this.ImportMasterData("DokumentStatus", fileName);

        public void ImportXmlInvoiceStates(string fileName) => this.ImportMasterData("BelegStatus", fileName);

        public void ImportXmlSecurityArea(string fileName) => this.ImportMasterData("SicherheitsBereiche", fileName);

        public void ImportXmlEmployees(string fileName) => this.ImportMasterData("Mitarbeiter", fileName);

        public void ImportXmlMandanten(string fileName) => this.ImportMasterData("Mandanten", fileName);

        public void ImportXmlUsers(string fileName) => this.ImportMasterData("Benutzer", fileName);

        public void ImportXmlDeleted(string folder, string name, bool clear)
        {
            if (clear)
            {
                this.ClearMasterData(name);
            }

            foreach (var file in Directory.GetFiles(folder, "*.xml"))
            {
                this.ImportMasterData(name, file);
            }
        }

        public void ImportXmlDatenqualitaet(string folder, string name)
        {
            foreach (var file in Directory.GetFiles(folder, "*.xml"))
            {
                this.ImportMasterData(name, file);
            }
        }

        private static List<PeldeRel.Business.XmlDocument> ReadPacket(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            {
                return ((XmlDokumentliste)new XmlSerializer(typeof(XmlDokumentliste)).Deserialize(reader)).XmlDocument;
            }
        }

        /// <summary>Keeps each entry of a master-data file (its root's child elements), replacing the entries of the same key.</summary>
        private void ImportMasterData(string kind, string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            XElement root;
            try
            {
                root = XElement.Load(fileName);
            }
            catch (System.Xml.XmlException)
            {
                // an empty or cut-off export has no entries
                return;
            }

            this.EnsureTables();
            var connection = this.Open();
            var number = 0;
            foreach (var entry in root.Elements())
            {
                number++;
                var key = (string)entry.Attribute("id") ?? (string)entry.Element("Id") ?? (string)entry.Attribute("name") ?? (string)entry.Element("Name") ?? Path.GetFileName(fileName) + "#" + number;
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM TORDEREL.u_dok_stammdaten WHERE art = @kind AND schluessel = @key";
                    command.Parameters.AddWithValue("@kind", kind);
                    command.Parameters.AddWithValue("@key", key);
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO TORDEREL.u_dok_stammdaten (art, schluessel, inhalt) VALUES (@kind, @key, @content)";
                    command.Parameters.AddWithValue("@content", entry.ToString(SaveOptions.DisableFormatting));
                    command.ExecuteNonQuery();
                }
            }
        }

        private void ClearMasterData(string kind)
        {
            this.EnsureTables();
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "DELETE FROM TORDEREL.u_dok_stammdaten WHERE art = @kind";
                command.Parameters.AddWithValue("@kind", kind);
                command.ExecuteNonQuery();
            }
        }

        private int NextId(string table)
        {
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "SELECT MAX(id) FROM TORDEREL." + table;
                var max = command.ExecuteScalar();
                return max == null || max == DBNull.Value ? 1 : System.Convert.ToInt32(max) + 1;
            }
        }

        private void EnsureTables() => DokorgTables.Ensure(this.connectionController);

        private SqlConnection Open() => DokorgTables.Ensure(this.connectionController);
    }
}
