// Stand-in for the classic DMS's export program ExportXmlMetaData.exe: ExportXmlMetaData.exe <MODE> <xml file>.
// It opens the classic database the way the migration's export base does (plug-in PeldeRel.Migration.ExportBase:
// Program.ini / SYS1.ini, SQL Server of this machine) and writes what the mode asks for as XML (XmlSerializer):
//   ActiveDmsClassicUsers  the classic users that can still log on (XSUSR, but admin, Cloudinstall, EMA)
//   SynchronizedUser       the full name of the classic user of this Windows account (string; empty where none)
//   INFO                   the archive's size: <DmsBestand><I_ARCHIV><MaxDokuNr/><AnzahlDokumente/></I_ARCHIV>... per table
//   DOCS, INVOICE, KAMMER, UNTERNEHMEN <xml> <start> <count>
//                          a packet: the documents DOKU_NR start..start+count-1 of I_ARCHIV, I_BELEG, I_KAMMER,
//                          I_UNTERNEHMEN as XmlDokumentliste (guid: the row's UNIQUE_DOK_ID where the table has one,
//                          else one made from the table and number; XHDOC, BETREFF, ERSTELL_DATUM, AENDERUNGS_DATUM,
//                          MANDANT_NR/_BEZ, the classic area ARP_BEREICH_ID/_BEZ)
//   DOCUMENTLIST, INVOICELIST, KAMMERLIST, UNTERNEHMENSLIST <xml> <id file>
//                          a packet of the documents whose numbers the id file lists (one a line)
//   DeltaDocuments <documents' date> <receipts' date> <xml>
//                          the documents of I_ARCHIV (I_BELEG) changed (AENDERUNGS_DATUM) after the date, as the
//                          migration log's entries (List<MigrationLog>)
//   BoPersons              the active persons of N_PERSON (SYSINDEXSTATE < 65000 where the column is there): PERSON_ID,
//                          PERSON_KENNUMMER, PERSON_NAME (else PERSON_KURZNAME), PERSON_ORT, PERSON_STRASSE,
//                          PERSON_DEBITOR, PERSON_TYP, PERSON_MITGLIED (1 = member), PERSON_LOESCHDATUM
//   BoDocumentStatus       the document states the chamber documents carry (I_KAMMER's DOKU_STATUS values)
//   BoSeminars             the active seminars of N_LEHRGANG: LEHRGANG_ID, LEHRGANG_KURZNAME, LEHRGANG_VON, LEHRGANG_BIS,
//                          LEHRGANG_LOESCHDATUM, LEHRGANG_SCHLUESSEL
//   BoFileNumberAreas      the areas (BEREICH values) of N_KAMMER_AKTENZEICHEN's active file numbers
//   BoFileNumbers          the active file numbers of N_KAMMER_AKTENZEICHEN: AKTENZEICHEN, BEREICH, ZUSATZ, BEZEICHNUNG
//   BoPlacesOfFinding      the places of finding the chamber documents name (I_KAMMER's FUNDSTELLE values)
//   BoTopicTypes, BoTopicBoards
//                          the event types (EREIGNIS_TYP values) and boards (EREIGNIS_GREMIUM values) of N_KAMMER_EREIGNIS
//   BoTopics               the active events of N_KAMMER_EREIGNIS: EREIGNIS_KÜRZEL, EREIGNIS_KURZ_BEZ, EREIGNIS_LANG_BEZ,
//                          EREIGNIS_DATUM, EREIGNIS_DATUM_BIS, EREIGNIS_AKTIV ("1" or "J": active), EREIGNIS_TYP,
//                          EREIGNIS_GREMIUM
//   (active: SYSINDEXSTATE < 65000 where the table has the column; a table or column that is not there gives none)
//   the other master-data modes (ARP, USER, MDT, KNIGGE, ...) the list of their kind: empty, as the stand-in's classic
//                          database keeps none of them
// The XML goes to the file and to standard output (the migration's import reads one, its export the other).
// Other modes are not there yet: it says so and ends with 3.
namespace ExportXmlMetaData
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using PeldeRel.Business.Indexing;
    using PeldeRel.Migration.Interface;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ExportXmlMetaData.exe <MODE> <xml file>");
                return 2;
            }

            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.ExportBase");
            using (var connection = root.Services.Get<IDmsClassicConnectionController>(true).OpenDmsDbConnection())
            {
                if (connection == null)
                {
                    Console.Error.WriteLine("no classic database named in Program.ini / SYS1.ini");
                    return 1;
                }

                object result;
                switch (args[0])
                {
                    case "INFO":
                        result = Info(connection);
                        break;
                    case "DOCS":
                    case "INVOICE":
                    case "KAMMER":
                    case "UNTERNEHMEN":
                        result = Packet(connection, args[0], Enumerable.Range(int.Parse(args[2]), int.Parse(args[3])).ToList());
                        break;
                    case "DOCUMENTLIST":
                    case "INVOICELIST":
                    case "KAMMERLIST":
                    case "UNTERNEHMENSLIST":
                        result = Packet(connection, args[0].Replace("LIST", string.Empty).Replace("DOCUMENT", "DOCS").Replace("UNTERNEHMENS", "UNTERNEHMEN"),
                            File.ReadAllLines(args[2]).Where(l => l.Trim().Length > 0).Select(int.Parse).ToList());
                        break;
                    case "DeltaDocuments":
                        result = Changed(connection, DateTime.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture), DateTime.Parse(args[2], System.Globalization.CultureInfo.InvariantCulture));
                        args[1] = args[3];
                        break;
                    case "BoPersons":
                        result = Persons(connection);
                        break;
                    case "BoSeminars":
                        result = Seminars(connection);
                        break;
                    case "BoTopics":
                        result = Topics(connection);
                        break;
                    case "BoTopicTypes":
                        result = new XmlEreignisTypListe { XmlEreignisTyp = Distinct(connection, "N_KAMMER_EREIGNIS", "EREIGNIS_TYP").Select(n => new XmlEreignisTyp { Name = n }).ToList() };
                        break;
                    case "BoTopicBoards":
                        result = new XmlEreignisGremiumListe { XmlEreignisGremium = Distinct(connection, "N_KAMMER_EREIGNIS", "EREIGNIS_GREMIUM").Select(n => new XmlEreignisGremium { Name = n }).ToList() };
                        break;
                    case "BoPlacesOfFinding":
                        result = new XmlFundstellenListe { XmlFundstelle = Distinct(connection, "I_KAMMER", "FUNDSTELLE").Select(n => new XmlFundstelle { Name = n }).ToList() };
                        break;
                    case "BoDocumentStatus":
                        result = BoDocumentStates(connection);
                        break;
                    case "BoFileNumberAreas":
                        result = new XmlClassicAktenzeichenBereichListe
                        {
                            XmlClassicAktenzeichenBereich = Distinct(connection, "N_KAMMER_AKTENZEICHEN", "BEREICH").Select(n => new XmlClassicAktenzeichenBereich { Bereich = n }).ToList(),
                        };
                        break;
                    case "BoFileNumbers":
                        result = FileNumbers(connection);
                        break;
                    case "ARP":
                    case "ArpDomainChanger":
                    case "SecurityArea":
                    case "DocumentStatus":
                    case "InvoiceStatus":
                    case "Employee":
                    case "USER":
                    case "USERCODED":
                    case "MDT":
                    case "MDTKZL":
                    case "Akten":
                    case "KNIGGE":
                    case "NOTEKNIGGE":
                    case "DOMAINS":
                        result = new XElement(args[0]);
                        break;
                    case "ActiveDmsClassicUsers":
                        result = ActiveUsers(connection);
                        break;
                    case "SynchronizedUser":
                        result = SynchronizedUser(connection);
                        break;
                    default:
                        Console.Error.WriteLine("mode " + args[0] + " is not in this stand-in");
                        return 3;
                }

                var xml = new Utf8StringWriter();
                if (result is XNode node)
                {
                    xml.Write(node.ToString());
                }
                else
                {
                    new XmlSerializer(result.GetType()).Serialize(xml, result);
                }

                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
                File.WriteAllText(args[1], xml.ToString(), Encoding.UTF8);
                Console.OutputEncoding = new UTF8Encoding(false); // the callers read UTF-8, whatever the locale
                Console.Out.Write(xml.ToString());
                return 0;
            }
        }

        /// <summary>Coded user administration keeps "may log on" in FLAGS bit 16, the plain one "locked" there.</summary>
        private static List<ActiveDmsClassicUser> ActiveUsers(SqlConnection connection)
        {
            var coded = (int)new SqlCommand("SELECT COUNT(*) FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND PASSWD LIKE '$%' AND GROUPS LIKE '$%' AND GROUPS IS NOT NULL", connection).ExecuteScalar() > 0;
            var users = new List<ActiveDmsClassicUser>();
            var command = new SqlCommand("SELECT DISPLAYNAME, FULLNAME FROM XSUSR WHERE (FLAGS & 16) " + (coded ? "<> 0" : "= 0")
                                         + " AND DISPLAYNAME <> 'admin' AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'EMA'", connection);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    users.Add(new ActiveDmsClassicUser { DisplayName = reader[0].ToString(), FullName = reader[1].ToString(), Machine = Environment.MachineName });
                }
            }

            return users;
        }

        private static XmlClassicPersonenListe Persons(SqlConnection connection)
        {
            var list = new XmlClassicPersonenListe();
            var columns = Columns(connection, "N_PERSON");
            if (columns.Count == 0)
            {
                return list;
            }

            var command = new SqlCommand("SELECT * FROM N_PERSON" + (columns.Contains("SYSINDEXSTATE") ? " WHERE SYSINDEXSTATE < 65000" : string.Empty), connection);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Func<string, object> value = name => columns.Contains(name) && !reader.IsDBNull(reader.GetOrdinal(name)) ? reader[name] : null;
                    list.XmlClassicPerson.Add(new XmlClassicPerson
                    {
                        ClassicId = value("PERSON_ID")?.ToString(),
                        Kennnummer = value("PERSON_KENNUMMER")?.ToString(),
                        Name = (value("PERSON_NAME") ?? value("PERSON_KURZNAME"))?.ToString(),
                        Ort = value("PERSON_ORT")?.ToString(),
                        Strasse = value("PERSON_STRASSE")?.ToString(),
                        Debitorenkonto = value("PERSON_DEBITOR")?.ToString(),
                        Personentyp = value("PERSON_TYP")?.ToString(),
                        MitgliedJN = value("PERSON_MITGLIED") != null && Convert.ToInt32(value("PERSON_MITGLIED")) == 1,
                        Loeschdatum = value("PERSON_LOESCHDATUM") as DateTime? ?? DateTime.MinValue,
                    });
                }
            }

            return list;
        }

        private static XmlClassicSeminarListe Seminars(SqlConnection connection)
        {
            var list = new XmlClassicSeminarListe();
            ActiveRows(connection, "N_LEHRGANG", value => list.XmlClassicSeminar.Add(new XmlClassicSeminar
            {
                Kennung = value("LEHRGANG_ID")?.ToString(),
                Name = value("LEHRGANG_KURZNAME")?.ToString(),
                Von = value("LEHRGANG_VON") as DateTime? ?? DateTime.MinValue,
                Bis = value("LEHRGANG_BIS") as DateTime? ?? DateTime.MinValue,
                Loeschdatum = value("LEHRGANG_LOESCHDATUM") as DateTime? ?? DateTime.MinValue,
                Schluessel = value("LEHRGANG_SCHLUESSEL")?.ToString(),
            }));
            return list;
        }

        private static XmlClassicAktenzeichenListe FileNumbers(SqlConnection connection)
        {
            var list = new XmlClassicAktenzeichenListe();
            ActiveRows(connection, "N_KAMMER_AKTENZEICHEN", value => list.XmlClassicAktenzeichen.Add(new XmlClassicAktenzeichen
            {
                Aktenzeichen = value("AKTENZEICHEN")?.ToString(),
                Bereich = value("BEREICH")?.ToString(),
                Zusatz = value("ZUSATZ")?.ToString(),
                Bezeichnung = value("BEZEICHNUNG")?.ToString(),
            }));
            return list;
        }

        private static XmlEreignisListe Topics(SqlConnection connection)
        {
            var list = new XmlEreignisListe();
            ActiveRows(connection, "N_KAMMER_EREIGNIS", value => list.XmlEreignis.Add(new XmlEreignis
            {
                Kuerzel = value("EREIGNIS_KÜRZEL")?.ToString(),
                Kurzbezeichnung = value("EREIGNIS_KURZ_BEZ")?.ToString(),
                Langbezeichnung = value("EREIGNIS_LANG_BEZ")?.ToString(),
                Datum = value("EREIGNIS_DATUM") as DateTime? ?? DateTime.MinValue,
                DatumBis = value("EREIGNIS_DATUM_BIS") as DateTime? ?? DateTime.MinValue,
                Aktiv = new[] { "1", "J" }.Contains(value("EREIGNIS_AKTIV")?.ToString().ToUpperInvariant()),
                Typ = value("EREIGNIS_TYP")?.ToString(),
                Gremium = value("EREIGNIS_GREMIUM")?.ToString(),
            }));
            return list;
        }

        /// <summary>Each active row of the table (SYSINDEXSTATE below 65000 where the table has it), as its column values by name.</summary>
        private static void ActiveRows(SqlConnection connection, string table, Action<Func<string, object>> row)
        {
            var columns = Columns(connection, table);
            if (columns.Count == 0)
            {
                return;
            }

            using (var reader = new SqlCommand("SELECT * FROM " + table + (columns.Contains("SYSINDEXSTATE") ? " WHERE SYSINDEXSTATE < 65000" : string.Empty), connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    row(name => columns.Contains(name) && !reader.IsDBNull(reader.GetOrdinal(name)) ? reader[name] : null);
                }
            }
        }

        /// <summary>The column's distinct values (not empty) in the table's active rows, in order.</summary>
        private static List<string> Distinct(SqlConnection connection, string table, string column)
        {
            var values = new SortedSet<string>(StringComparer.Ordinal);
            if (Columns(connection, table).Contains(column))
            {
                ActiveRows(connection, table, value =>
                {
                    var text = value(column)?.ToString();
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        values.Add(text);
                    }
                });
            }

            return values.ToList();
        }

        private static XmlDokumentStatusliste BoDocumentStates(SqlConnection connection)
        {
            var list = new XmlDokumentStatusliste();
            if (!Columns(connection, "I_KAMMER").Contains("DOKU_STATUS"))
            {
                return list;
            }

            using (var reader = new SqlCommand("SELECT DISTINCT DOKU_STATUS FROM I_KAMMER WHERE DOKU_STATUS IS NOT NULL AND DOKU_STATUS <> '' ORDER BY DOKU_STATUS", connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    list.XmlDokumentStatus.Add(new XmlDokumentStatus { Bezeichnung = reader[0].ToString() });
                }
            }

            return list;
        }

        private static readonly string[] DocumentTables = { "I_ARCHIV", "I_BELEG", "I_KAMMER" };

        /// <summary>Per document table its highest number and its count (0 where the table is not there).</summary>
        private static XElement Info(SqlConnection connection)
        {
            var info = new XElement("DmsBestand");
            foreach (var table in DocumentTables)
            {
                int max = 0, count = 0;
                if (Columns(connection, table).Count > 0)
                {
                    using (var reader = new SqlCommand("SELECT MAX(DOKU_NR), COUNT(*) FROM " + table, connection).ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            max = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[0]);
                            count = Convert.ToInt32(reader[1]);
                        }
                    }
                }

                info.Add(new XElement(table, new XElement("MaxDokuNr", max), new XElement("AnzahlDokumente", count)));
            }

            return info;
        }

        private static System.Collections.Generic.List<PeldeRel.Business.MigrationLog> Changed(SqlConnection connection, DateTime documentsSince, DateTime receiptsSince)
        {
            var changed = new System.Collections.Generic.List<PeldeRel.Business.MigrationLog>();
            foreach (var table in new[] { "I_ARCHIV", "I_BELEG" })
            {
                var columns = Columns(connection, table);
                if (!columns.Contains("AENDERUNGS_DATUM"))
                {
                    continue;
                }

                var command = new SqlCommand("SELECT DOKU_NR FROM " + table + " WHERE AENDERUNGS_DATUM > @since ORDER BY DOKU_NR", connection);
                command.Parameters.AddWithValue("since", table == "I_ARCHIV" ? documentsSince : receiptsSince);
                var numbers = new System.Collections.Generic.List<int>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        numbers.Add(Convert.ToInt32(reader[0]));
                    }
                }

                foreach (var document in Packet(connection, table == "I_ARCHIV" ? "DOCS" : "INVOICE", numbers).XmlDocument)
                {
                    changed.Add(new PeldeRel.Business.MigrationLog { UniqueDocId = document.Uniquedokid, DokNr = document.Externedokid, Beleg = table == "I_BELEG", Beschreibung = document.Beschreibung });
                }
            }

            return changed;
        }

        private static XmlDokumentliste Packet(SqlConnection connection, string mode, System.Collections.Generic.IList<int> numbers)
        {
            var table = mode == "DOCS" ? "I_ARCHIV" : mode == "INVOICE" ? "I_BELEG" : "I_" + mode;
            var list = new XmlDokumentliste();
            var columns = Columns(connection, table);
            if (columns.Count == 0)
            {
                return list;
            }

            var command = new SqlCommand("SELECT * FROM " + table + " ORDER BY DOKU_NR", connection);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (!numbers.Contains(Convert.ToInt32(reader["DOKU_NR"])))
                    {
                        continue;
                    }

                    Func<string, object> value = name => columns.Contains(name) && !reader.IsDBNull(reader.GetOrdinal(name)) ? reader[name] : null;
                    var number = Convert.ToInt32(reader["DOKU_NR"]);
                    list.XmlDocument.Add(new PeldeRel.Business.XmlDocument
                    {
                        Uniquedokid = value("UNIQUE_DOK_ID") != null ? Guid.Parse(value("UNIQUE_DOK_ID").ToString()) : NameGuid(table + ":" + number),
                        XhDoc = value("XHDOC")?.ToString(),
                        Externedokid = number,
                        Beschreibung = value("BETREFF")?.ToString(),
                        Erstelldatum = value("ERSTELL_DATUM") as DateTime? ?? DateTime.MinValue,
                        Aenderungsdatum = value("AENDERUNGS_DATUM") as DateTime? ?? DateTime.MinValue,
                        XmlProbject = value("MANDANT_NR") == null ? null : new PeldeRel.Business.XmlProbject { Bezeichnung = value("MANDANT_NR").ToString(), Bezeichnung2 = value("MANDANT_BEZ")?.ToString() },
                        XmlBereich = value("ARP_BEREICH_ID") == null ? null : new PeldeRel.Business.XmlBereich { Bereicheid = Convert.ToInt32(value("ARP_BEREICH_ID")), Bezeichnung = value("ARP_BEREICH_BEZ")?.ToString() },
                    });
                }
            }

            return list;
        }

        /// <summary>The table's columns (upper case); none where the table is not there.</summary>
        private static System.Collections.Generic.HashSet<string> Columns(SqlConnection connection, string table)
        {
            var columns = new System.Collections.Generic.HashSet<string>();
            try
            {
                using (var reader = new SqlCommand("SELECT * FROM " + table + " WHERE 1 = 0", connection).ExecuteReader())
                {
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        columns.Add(reader.GetName(i).ToUpperInvariant());
                    }
                }
            }
            catch (SqlException)
            {
            }

            return columns;
        }

        /// <summary>Text whose XML declaration says UTF-8, as the file is written.</summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }

        private static Guid NameGuid(string name)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }

        private static string SynchronizedUser(SqlConnection connection)
        {
            var command = new SqlCommand("SELECT FULLNAME FROM XSUSR WHERE DISPLAYNAME = @name", connection);
            command.Parameters.AddWithValue("name", Environment.UserName);
            return command.ExecuteScalar()?.ToString() ?? string.Empty;
        }
    }
}
