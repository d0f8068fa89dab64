using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Linq;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// The migration tools, each started from its own output folder as its callers start it, on input made
    /// in a temp folder.
    /// </summary>
    [TestClass]
    public class MigrationToolsTests {
        private static string Root => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

        private static string NewFolder() {
            var folder = Path.Combine(Path.GetTempPath(), "migtools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs a tool, its environment extended by the given name=value pairs; returns the exit code.</summary>
        private static int Run(string folder, string exe, string args, out string output, params string[] environment) {
            var path = Path.Combine(Root, folder, "bin", "Debug", "net48", exe);
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var pair in environment) {
                var i = pair.IndexOf('=');
                start.EnvironmentVariables[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
            using (var process = Process.Start(start)) {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>020: the classic archive knows the Windows user but not as admin, so /Admin gives exit code 4.</summary>
        [TestMethod]
        public void CheckDmsClassicUser_KnownUserWithoutAdminRight_IsNotAdmin() {
            var folder = NewFolder();
            var prog = Directory.CreateDirectory(Path.Combine(folder, "prog")).FullName;
            File.WriteAllText(Path.Combine(prog, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000128' installed='true' progPath='{prog}' /></components>");

            var code = Run("PeldeRel.Migration.CheckDmsClassicUser", "PeldeRel.Migration.CheckDmsClassicUser.exe", "/Admin", out var output,
                "Torderel.Framework.ComponentsFile=" + components);

            Assert.AreEqual(4, code, output);
            StringAssert.Contains(output, "Result: UserIsNotAdmin");
        }

        /// <summary>038: a user's saved query in the classic database becomes one CSV row per condition, linked by ODER.</summary>
        [TestMethod]
        public void ReadIndividualUserFilter_UserQuery_IsSavedAsCsvRows() {
            var folder = NewFolder();
            var sql = Path.Combine(Root, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe");
            var server = Process.Start(new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : sql,
                (Type.GetType("Mono.Runtime") != null ? "\"" + sql + "\" " : "") + "-port 0 -data \"" + Path.Combine(folder, "sql") + "\"") {
                UseShellExecute = false, RedirectStandardOutput = true });
            var ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEREL", "INIS", "SYS1.ini");
            try {
                var port = server.StandardOutput.ReadLine().Split(' ')[2].Split(',')[1];
                using (var connection = new SqlConnection("Data Source=127.0.0.1," + port + ";Initial Catalog=DMSDB;User ID=D_A_DMSDB;Password=")) {
                    connection.Open();
                    new SqlCommand(
                        "CREATE TABLE u_dms_filter (id int, name nvarchar(100), beschreibung nvarchar(200), ersteller int NULL, standard int);" +
                        "CREATE TABLE xsusr_schema (id int, anmeldename nvarchar(50), vollname nvarchar(100));" +
                        "CREATE TABLE u_dms_filterbedingungen (filter int, reihenfolge int, bedingungstyp smallint, klammertyp smallint, operator smallint, bedingung smallint, werttyp smallint, wertvon nvarchar(100), spalte nvarchar(50));" +
                        "CREATE TABLE u_dms_spalten (name nvarchar(50), ueberschrift nvarchar(100));" +
                        "INSERT INTO u_dms_filter VALUES (1, 'Global', '', NULL, 0), (3, 'Meine', 'offen; eigene', 5, 0);" +
                        "INSERT INTO xsusr_schema VALUES (5, 'mmuster', 'Max Muster');" +
                        "INSERT INTO u_dms_spalten VALUES ('MANDANT', 'Mandant'), ('ERLEDIGT', 'Erledigt');" +
                        "INSERT INTO u_dms_filterbedingungen VALUES (3, 3, 3, 0, 0, 9, 5, 'True', 'ERLEDIGT'), (3, 1, 3, 0, 0, 1, 1, '(UserInput)', 'MANDANT'), (3, 2, 2, 0, 2, 0, 0, '', NULL);",
                        connection).ExecuteNonQuery();
                }
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                var csv = Path.Combine(folder, "filter.csv");

                var code = Run("PeldeRel.Migration.ReadIndividualUserFilter", "PeldeRel.Migration.ReadIndividualUserFilter.exe", "\"" + csv + "\"", out var output,
                    "Torderel.Framework.SqlServer=127.0.0.1," + port);

                Assert.AreEqual(0, code, output);
                CollectionAssert.AreEqual(new[] {
                    "ID;Bezeichnung;Beschreibung;Vollständiger Name;Anmeldename;Feld;Operator;Wert;Und/Oder",
                    "3;Meine;\"offen; eigene\";Max Muster;mmuster;Mandant;gleich;Nachträgliche Eingabe;ODER",
                    "3;Meine;\"offen; eigene\";Max Muster;mmuster;Erledigt;ungleich;Ja;",
                }, File.ReadAllLines(csv), output);
            } finally {
                File.Delete(ini);
                server.Kill();
            }
        }

        /// <summary>110: granting the service logon right records it once for the account; an account without user
        /// name maps to none (Win32 error 1332).</summary>
        [TestMethod]
        public void ChangeServiceUser_GrantServiceLogonRight_IsRecordedOnce() {
            var file = Path.Combine(NewFolder(), "lsa-rights.txt");
            Environment.SetEnvironmentVariable("LSA_RIGHTS_FILE", file);
            try {
                var manager = new LocalSecurityAuthorityRightsManager();
                manager.AddPrivileges(@"DOM\svcmig", "SeServiceLogonRight");
                manager.AddPrivileges(@"DOM\svcmig", "SeServiceLogonRight");
                var error = Assert.ThrowsException<System.ComponentModel.Win32Exception>(() => manager.AddPrivileges(@"DOM\", "SeServiceLogonRight"));

                CollectionAssert.AreEqual(new[] { "DOM\\svcmig\tSeServiceLogonRight" }, File.ReadAllLines(file));
                Assert.AreEqual(1332, error.NativeErrorCode);
            } finally {
                Environment.SetEnvironmentVariable("LSA_RIGHTS_FILE", null);
            }
        }

        /// <summary>040: a custom index field of the classic archive (read through the UBI client) mapped to a custom DMS
        /// field is saved in IndFieldsMapping.xml of the migration's data folder.</summary>
        [TestMethod]
        public void CustomFieldMapper_MappingOfArchiveField_IsSavedForTheMigration() {
            var folder = NewFolder();
            var prog = Directory.CreateDirectory(Path.Combine(folder, "prog")).FullName;
            var config = Directory.CreateDirectory(Path.Combine(folder, "cfg")).FullName;
            var data = Directory.CreateDirectory(Path.Combine(folder, "data")).FullName;
            File.WriteAllText(Path.Combine(prog, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            File.WriteAllText(Path.Combine(prog, "I_ARCHIV.ddc"), "[IndexFields]\r\nCount=2\r\nField1=KUNDE,A,12\r\nField2=BETRAG,N,3\r\n");
            File.WriteAllText(Path.Combine(config, "PeldeRel.Migration.CustomFieldMapper.CustomDmsFields.config"),
                "<DmsFieldList><DmsField><Name>Kundennummer</Name><CompatibleSaperionTypes><SaperionType>12</SaperionType></CompatibleSaperionTypes>" +
                "<IsMultiValueField>false</IsMultiValueField><IsLookupField>false</IsLookupField></DmsField></DmsFieldList>");
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000150' installed='true' progPath='{prog}' />" +
                $"<component id='K0005198' installed='true' progPath='{prog}' />" +
                $"<component id='K0000264' installed='true' configPath='{config}'><dataCategory name='DATA' active='{data}' /></component></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try {
                var root = new WorkItem();
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.CustomFieldMapper");
                var classicField = root.Services.Get<IClassicFieldManager>(true).GetCustomClassicFields().Single(f => f.Name == "KUNDE");
                var dmsField = root.Services.Get<IDmsFieldManager>(true).GetCustomDmsFields().Single();

                root.Services.Get<IMappingController>(true).SaveFieldMappings(new[] { new FieldMapping(classicField, dmsField, string.Empty) });

                var saved = File.ReadAllText(Path.Combine(data, "IndFieldsMapping.xml"));
                StringAssert.Contains(saved, "<Key>KUNDE</Key>");
                StringAssert.Contains(saved, "Kundennummer");
            } finally {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }

        /// <summary>131: /CreateDataPath moves the standard data path's contents into the new path, registers it in the
        /// config DB and raises the functional level of the (now empty) standard path. Paths are written the Windows way
        /// (the tool compares "\STANDARD"), which MONO_IOMAP maps.</summary>
        [TestMethod]
        public void CreateDmsDataPath_CreateDataPath_MovesDataAndRegistersPath() {
            var folder = NewFolder();
            string Win(string path) => path.Replace('/', '\\');
            var standard = Directory.CreateDirectory(Path.Combine(folder, "STANDARD")).FullName;
            File.WriteAllText(Path.Combine(standard, "DOKORG.mdf"), "db");
            var configDb = Path.Combine(folder, "ConfigDB.xml");
            File.WriteAllText(configDb, $"<configDB><directory component='K0005100' category='DATA' path='{Win(standard)}' active='true' /></configDB>");
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0005100' installed='true'><dataCategory name='DATA' active='{Win(standard)}' /></component></components>");
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"))) {
                var code = Run("PeldeRel.Migration.Wizard.CreateDmsDataPath", "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe",
                    "\"/CreateDataPath:" + Win(Path.Combine(folder, "BACKUP")) + "\"", out var output,
                    "Torderel.Framework.ComponentsFile=" + components, "Torderel.ConfigDB.File=" + configDb,
                    "Torderel.Framework.SqlServer=127.0.0.1," + sql.Port, "MONO_IOMAP=all");

                Assert.AreEqual(0, code, output);
            }
            Assert.IsTrue(File.Exists(Path.Combine(folder, "BACKUP", "DOKORG.mdf")));
            Assert.IsFalse(File.Exists(Path.Combine(standard, "DOKORG.mdf")));
            StringAssert.Contains(File.ReadAllText(configDb), Win(Path.Combine(folder, "BACKUP")));
            Assert.AreEqual("3", File.ReadAllText(Path.Combine(standard, "FunctionalLevel.txt")));
        }

        /// <summary>072: with /ACTIVATIONSTATE the status export writes the activation confirmation of the migration
        /// database (who confirmed it and when) as XML.</summary>
        [TestMethod]
        public void Status_ActivationState_WritesTheActivationConfirmation() {
            var folder = NewFolder();
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000264' installed='true'><dataCategory name='DATA' active='{folder}' /></component></components>");
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"), Path.Combine(Root, "PeldeRel.Migration.Service", "src", "Schema"))) {
                using (var connection = new SqlConnection(sql.ConnectionString("DMS_MIGRATION"))) {
                    connection.Open();
                    new SqlCommand("INSERT INTO [Torderel].[u_dmsmig_users] (torderelUserId, torderelUserName, windowsUserId) VALUES ('4711', 'Admin', 'S-1');" +
                        "INSERT INTO [Torderel].[u_dmsmig_confirmations] ([key], [checked], [userId], [timestamp]) VALUES ('IsPeldeRelActivated', 1, 1, GETDATE())", connection).ExecuteNonQuery();
                }
                var code = Run("PeldeRel.Migration.Wizard.Status", "Status.exe", "\"" + Path.Combine(folder, "status") + "\" /ACTIVATIONSTATE", out var output,
                    "Torderel.Framework.ComponentsFile=" + components, "Torderel.Framework.SqlServer=127.0.0.1," + sql.Port);

                Assert.AreEqual(0, code, output);
            }
            var status = File.ReadAllText(Path.Combine(folder, "status.xml"));
            StringAssert.Contains(status, "<IsChecked>true</IsChecked>");
            StringAssert.Contains(status, "<TorderelUserName>Admin</TorderelUserName>");
        }

        /// <summary>072: the full status names each inspection and hint by the migration assistant's texts (028's
        /// resource PeldeRel.Migration.Wizard.Resources) and counts the classic archive's deadline documents under the
        /// status's own category text.</summary>
        [TestMethod]
        public void Status_FullStatus_NamesInspectionsAndHintsByTheAssistantTexts() {
            var folder = NewFolder();
            var schemas = Directory.CreateDirectory(Path.Combine(folder, "schemas")).FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(Root, "PeldeRel.Migration.Service", "src", "Schema"), "*.sql")) {
                File.Copy(file, Path.Combine(schemas, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(schemas, "DMSDB.sql"),
                "CREATE TABLE I_ARCHIV (DOKU_NR int, BETREFF nvarchar(200), MANDANT_NR int, MANDANT_BEZ nvarchar(100), FRIST_DATUM datetime, FRIST_CHECK int, PE_FUB_CALLED int);" +
                "INSERT INTO I_ARCHIV VALUES (7, 'Frist', 100, 'Muster GmbH', GETDATE(), 1, 0);" +
                "CREATE TABLE u_dms_filter (id int, name nvarchar(100), beschreibung nvarchar(200), ersteller int NULL, standard int);");
            var ini = Directory.CreateDirectory(Path.Combine(folder, "cfg", "PELDEREL", "INIS")).FullName;
            File.WriteAllText(Path.Combine(ini, "SYS1.ini"), "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
            var standard = Directory.CreateDirectory(Path.Combine(folder, "STANDARD")).FullName;
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000264' installed='true'><dataCategory name='DATA' active='{folder}' /></component>" +
                $"<component id='K0005100' installed='true'><dataCategory name='DATA' active='{standard}' /></component></components>");
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"), schemas)) {
                var code = Run("PeldeRel.Migration.Wizard.Status", "Status.exe", "\"" + Path.Combine(folder, "status") + "\" x", out var output,
                    "Torderel.Framework.ComponentsFile=" + components, "Torderel.Framework.SqlServer=127.0.0.1," + sql.Port,
                    "XDG_CONFIG_HOME=" + Path.Combine(folder, "cfg"));

                Assert.AreEqual(0, code, output);
            }
            var status = new System.Xml.XmlDocument();
            status.Load(Path.Combine(folder, "status.xml"));
            Assert.AreEqual("Benutzerlizenzen", status.SelectSingleNode("//Hints/Hint[Key='UserLicense']/DisplayName")?.InnerText);
            Assert.AreEqual("Der Windows-Benutzer ist im DMS classic nicht angelegt",
                status.SelectSingleNode("//Inspections/Inspection[Key='IsUserSynchronized']/DisplayName")?.InnerText);
            Assert.AreEqual("1", status.SelectSingleNode("//PostMigrationWork[Category='FristDocumentsDms']/CountOfDocuments")?.InnerText);
            Assert.AreEqual("Dokumente mit Fristen", status.SelectSingleNode("//PostMigrationWork[Category='FristDocumentsDms']/DisplayName")?.InnerText);
        }

        /// <summary>072's full status reads the assistant's inspection texts through 028's TextsManager, whose content
        /// types are marked [XmlSerializerAssembly]: the serializer must be found in 028's own assembly (generated/).</summary>
        [TestMethod]
        public void WizardTexts_InspectionsContent_DeserializeThroughThePreGeneratedSerializer() {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionsContent));
            var xml = "<InspectionsContent><Inspections><Inspection><Key>A</Key></Inspection><InspectionDiskSpace><Key>B</Key></InspectionDiskSpace></Inspections></InspectionsContent>";
            var content = (PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionsContent)serializer.Deserialize(new StringReader(xml));

            Assert.AreEqual(2, content.Inspections.Count);
            Assert.IsInstanceOfType(content.Inspections[1], typeof(PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionDiskSpaceItem));
        }

        /// <summary>057: senders of the source data path are merged into the destination's and the destination's user with
        /// the same short name takes the source user's phone, fax, e-mail, title and dictation code. Each path's DOKORG.mdf
        /// is a database of its own.</summary>
        [TestMethod]
        public void MigrateUsersFromDmsToDms_SendersAndUsers_AreCopiedToTheDestination() {
            var folder = NewFolder();
            var source = Directory.CreateDirectory(Path.Combine(folder, "P1")).FullName;
            var destination = Directory.CreateDirectory(Path.Combine(folder, "P2")).FullName;
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"))) {
                foreach (var path in new[] { source, destination }) {
                    bool isSource = path == source;
                    using (var connection = new SqlConnection(sql.ConnectionString(Path.Combine(path, "DOKORG.mdf")))) {
                        connection.Open();
                        new SqlCommand("CREATE TABLE [torderel].[u_dok_absender] (absenderid int, bezeichnung nvarchar(100), anrede nvarchar(100), kanzlei1 nvarchar(100), kanzlei2 nvarchar(100), strasse nvarchar(100), plz nvarchar(10), ort nvarchar(100), telefon nvarchar(50), telefax nvarchar(50), mobil nvarchar(50), unterzeichner nvarchar(100), standard smallint, email nvarchar(100), internetadresse nvarchar(100));" +
                            "CREATE TABLE [torderel].[u_dok_benutzer] (benutzerid int, kuerzel nvarchar(10), anrede nvarchar(50), name nvarchar(100), telefon nvarchar(50), telefax nvarchar(50), email nvarchar(100), diktatkuerzel nvarchar(10));" +
                            (isSource
                                ? "INSERT INTO [torderel].[u_dok_absender] VALUES (1, 'Kanzlei Nord', 'Herr', 'Nord', '', 'Hafenweg 1', '20457', 'Hamburg', '040 1', '040 2', '', 'A. Nord', 1, 'nord@example.org', '');" +
                                  "INSERT INTO [torderel].[u_dok_benutzer] VALUES (1, 'AN', 'Herr', 'Nord', '040 1', '040 2', 'an@example.org', 'AN')"
                                : "INSERT INTO [torderel].[u_dok_absender] VALUES (1, 'Kanzlei Süd', 'Frau', 'Süd', '', 'Bergweg 2', '80331', 'München', '089 1', '089 2', '', 'B. Süd', 1, 'sued@example.org', '');" +
                                  "INSERT INTO [torderel].[u_dok_benutzer] VALUES (7, 'AN', 'Herr', 'Nord', '', '', '', '')"), connection).ExecuteNonQuery();
                    }
                }
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sql.Port);
                try {
                    var root = new WorkItem();
                    foreach (var key in new[] { "PeldeRel.HelperLibrary", "PeldeRel.Migration.MigrateUsersFromDMSToDMS" }) {
                        root.Services.Get<IPlugInManager>(true).LoadPlugIn(key);
                    }
                    var dms = root.Services.Get<PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data.IDmsController>(true);

                    Assert.AreEqual(1, dms.ExecuteSenderMigration(source, destination));
                    Assert.AreEqual(1, dms.ExecuteUserMigration(source, destination));
                } finally {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                }
                using (var connection = new SqlConnection(sql.ConnectionString(Path.Combine(destination, "DOKORG.mdf")))) {
                    connection.Open();
                    var senders = new System.Collections.Generic.List<string>();
                    using (var reader = new SqlCommand("SELECT bezeichnung FROM [torderel].[u_dok_absender] ORDER BY bezeichnung", connection).ExecuteReader()) {
                        while (reader.Read()) senders.Add(reader.GetString(0));
                    }
                    CollectionAssert.AreEqual(new[] { "Kanzlei Nord", "Kanzlei Süd" }, senders);
                    Assert.AreEqual("an@example.org", new SqlCommand("SELECT email FROM [torderel].[u_dok_benutzer] WHERE kuerzel = 'AN'", connection).ExecuteScalar());
                    Assert.AreEqual("Kanzlei Nord", new SqlCommand("SELECT bezeichnung FROM [torderel].[u_dok_absender] WHERE standard = 1", connection).ExecuteScalar(), "the source's default sender is the default");
                    Assert.AreEqual(1L, Convert.ToInt64(new SqlCommand("SELECT COUNT(*) FROM [torderel].[u_dok_absender] WHERE standard = 1", connection).ExecuteScalar()), "one default sender");
                }
                using (var connection = new SqlConnection(sql.ConnectionString(Path.Combine(source, "DOKORG.mdf")))) {
                    connection.Open();
                    Assert.AreEqual(1L, Convert.ToInt64(new SqlCommand("SELECT COUNT(*) FROM [torderel].[u_dok_absender]", connection).ExecuteScalar()));
                }
            }
        }

        /// <summary>120: without the classic database the check takes the counts of the migration's SchedulerSettings.xml
        /// in the DMS data path (classic = documents + vouchers) and the activation time of the confirmation
        /// IsPeldeRelActivated.</summary>
        [TestMethod]
        public void CheckDmsMigrationResult_FromSchedulerSettings_ReportsCountsAndActivationTime() {
            var folder = NewFolder();
            var settings = Directory.CreateDirectory(Path.Combine(folder, "STANDARD", "import", "MigrationSettings")).FullName;
            File.WriteAllText(Path.Combine(settings, "SchedulerSettings.xml"),
                "<SchedulerSettings><Statistics><CurrentDocumentCountDms>3</CurrentDocumentCountDms><DocumentCountClassicArchiv>2</DocumentCountClassicArchiv><BelegCountClassicArchiv>1</BelegCountClassicArchiv></Statistics></SchedulerSettings>");
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000264' installed='true'><dataCategory name='DATA' active='{folder}' /></component>" +
                $"<component id='K0005100' installed='true'><dataCategory name='DATA' active='{Path.Combine(folder, "STANDARD")}' /></component></components>");
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"), Path.Combine(Root, "PeldeRel.Migration.Service", "src", "Schema"))) {
                using (var connection = new SqlConnection(sql.ConnectionString("DMS_MIGRATION"))) {
                    connection.Open();
                    new SqlCommand("INSERT INTO [Torderel].[u_dmsmig_users] (torderelUserId, torderelUserName, windowsUserId) VALUES ('4711', 'Admin', 'S-1');" +
                        "INSERT INTO [Torderel].[u_dmsmig_confirmations] ([key], [checked], [userId], [timestamp]) VALUES ('IsPeldeRelActivated', 1, 1, '2026-12-01 10:00:00')", connection).ExecuteNonQuery();
                }
                using (var connection = new SqlConnection(sql.ConnectionString("DOKORG"))) {
                    connection.Open();
                    new SqlCommand("CREATE TABLE [torderel].[u_dok_migrationinfos] (name nvarchar(200), wert nvarchar(max))", connection).ExecuteNonQuery();
                }
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sql.Port);
                try {
                    var root = new WorkItem();
                    foreach (var key in new[] { "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.CheckDmsMigrationResult" }) {
                        root.Services.Get<IPlugInManager>(true).LoadPlugIn(key);
                    }
                    var manager = root.Services.Get<PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business.ISchedulerSettingsManager>(true);

                    var report = manager.GetMigrationResult();

                    Assert.AreEqual(3, report.DmsDocumentClassicCount);
                    Assert.AreEqual(3, report.DmsDocumentCount);
                    Assert.AreEqual(new DateTime(2026, 12, 1, 10, 0, 0), report.DmsActivationTime);
                } finally {
                    Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                }
            }
        }

        /// <summary>131: /UpgradeDataPath with a path that is not the active one activates the standard path again in
        /// the config DB, syncs its access rights and raises its functional level.</summary>
        [TestMethod]
        public void CreateDmsDataPath_UpgradeDataPath_ActivatesStandardPathAndRaisesLevel() {
            var folder = NewFolder();
            string Win(string path) => path.Replace('/', '\\');
            var standard = Directory.CreateDirectory(Path.Combine(folder, "STANDARD")).FullName;
            var backup = Directory.CreateDirectory(Path.Combine(folder, "BACKUP")).FullName;
            var configDb = Path.Combine(folder, "ConfigDB.xml");
            File.WriteAllText(configDb, $"<configDB><directory component='K0005100' category='DATA' path='{Win(standard)}' active='false' />" +
                $"<directory component='K0005100' category='DATA' path='{Win(backup)}' active='true' /></configDB>");
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0005100' installed='true'><dataCategory name='DATA' active='{Win(backup)}' /></component></components>");

            var code = Run("PeldeRel.Migration.Wizard.CreateDmsDataPath", "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe",
                "\"/UpgradeDataPath:" + Win(standard) + "\"", out var output,
                "Torderel.Framework.ComponentsFile=" + components, "Torderel.ConfigDB.File=" + configDb, "MONO_IOMAP=all");

            Assert.AreEqual(0, code, output);
            StringAssert.Contains(File.ReadAllText(configDb), $"path=\"{Win(standard)}\" active=\"true\"");
            Assert.IsTrue(File.Exists(Path.Combine(standard, "AccessRightsSync.log")));
            Assert.AreEqual("3", File.ReadAllText(Path.Combine(standard, "FunctionalLevel.txt")));
        }

        /// <summary>068: one package of the classic archive (a document with two revisions and a PDF) is exported into
        /// MediaData below the package's folder: the content file and the document's XML with both revisions.</summary>
        [TestMethod]
        public void ExportDocuments_Package_ExportsRevisionsAndFiles() {
            var folder = NewFolder();
            var ubi = Directory.CreateDirectory(Path.Combine(folder, "ubi")).FullName;
            Directory.CreateDirectory(Path.Combine(ubi, "files"));
            File.WriteAllText(Path.Combine(ubi, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            File.WriteAllText(Path.Combine(ubi, "files", "brief.pdf"), "%PDF-1.4 letter");
            const string id = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            File.WriteAllText(Path.Combine(ubi, "archive.xml"), "<archive>" +
                $"<document table='I_ARCHIV' uid='00A1' revisionUid='00A0' type='3' name='Brief'><property name='UNIQUE_DOK_ID'>{id}</property><property name='DOKU_NR'>7</property>" +
                "<document type='1' name='Brief' file='files/brief.pdf' format='PDF' fileDate='02.01.2026' fileTime='10:00:00' /></document>" +
                $"<document table='I_ARCHIV' uid='00A0' type='3' name='Brief'><property name='UNIQUE_DOK_ID'>{id}</property><property name='DOKU_NR'>7</property>" +
                "<document type='1' name='Brief' file='files/brief.pdf' format='PDF' fileDate='01.01.2026' fileTime='09:00:00' /></document></archive>");
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000150' installed='true' progPath='{ubi}' /></components>");
            var import = Directory.CreateDirectory(Path.Combine(folder, "import")).FullName;
            File.WriteAllText(Path.Combine(import, "1-Paket.xml"),
                $"<XmlDokumentliste><XmlDocument><Uniquedokid>{id}</Uniquedokid><Externedokid>7</Externedokid><DokumenteId>7</DokumenteId><XhDoc>00A1</XhDoc></XmlDocument></XmlDokumentliste>");

            var path = Path.Combine(Root, "PeldeRel.Migration.ExportDocuments", "bin", "Debug", "net48", "ExportDocuments.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, (mono ? "\"" + path + "\" " : "") + "1-Paket.xml I_ARCHIV") {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = import };
            start.EnvironmentVariables["Torderel.Framework.ComponentsFile"] = components;
            using (var process = Process.Start(start)) {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                Assert.AreEqual(0, process.ExitCode, output);
            }

            var media = Path.Combine(import, "MediaData");
            Assert.AreEqual(1, Directory.GetFiles(media, "brief.pdf", SearchOption.AllDirectories).Length);
            var document = File.ReadAllText(Path.Combine(media, "Document_" + id + ".xml"));
            Assert.AreEqual(2, document.Split(new[] { "<revision " }, StringSplitOptions.None).Length - 1);
            // the conversion (DocumentConverter.xslt) wrote the newest revision's file and the older revision into the entry
            var list = new System.Xml.XmlDocument();
            list.Load(Path.Combine(import, "1-Paket.xml"));
            Assert.AreEqual("1/MediaData\\0\\0\\0\\brief.pdf".Replace('/', Path.DirectorySeparatorChar),
                list.SelectSingleNode("/XmlDokumentliste/XmlDocument/XmlStrukturElement/Dateipfad")?.InnerText);
            Assert.AreEqual("00A0", list.SelectSingleNode("/XmlDokumentliste/XmlDocument/XmlRevision/XmlDocument/XhDoc")?.InnerText);
        }
            /// <summary>Runs 068 on one package (list 1-Paket.xml in &lt;folder&gt;/import) of the archive stand-in's archive.xml
        /// (UBI client folder &lt;folder&gt;/ubi, with files/), as 031 starts it from the import folder; returns the import folder.</summary>
        private static string ExportPackage(string folder, string archive, string list, string table) {
            var ubi = Directory.CreateDirectory(Path.Combine(folder, "ubi")).FullName;
            File.WriteAllText(Path.Combine(ubi, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            File.WriteAllText(Path.Combine(ubi, "archive.xml"), archive);
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000150' installed='true' progPath='{ubi}' /></components>");
            var import = Directory.CreateDirectory(Path.Combine(folder, "import")).FullName;
            File.WriteAllText(Path.Combine(import, "1-Paket.xml"), list);
            var path = Path.Combine(Root, "PeldeRel.Migration.ExportDocuments", "bin", "Debug", "net48", "ExportDocuments.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, (mono ? "\"" + path + "\" " : "") + "1-Paket.xml " + table) {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = import };
            start.EnvironmentVariables["Torderel.Framework.ComponentsFile"] = components;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start)) {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                Assert.AreEqual(0, process.ExitCode, output);
                StringAssert.Contains(output, "That's it", output);
                Assert.IsFalse(output.Contains("Error"), output);
            }
            return import;
        }

        /// <summary>068 with I_BELEG: a receipt's older revision is converted by DocumentConverterBelege.xslt, its number
        /// (BELEG_NR) and booking text becoming the revision's Externedokid and Beschreibung.</summary>
        [TestMethod]
        public void ExportDocuments_BelegPackage_ConvertsTheReceiptRevisions() {
            var folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "ubi", "files"));
            File.WriteAllText(Path.Combine(folder, "ubi", "files", "beleg.pdf"), "%PDF-1.4 receipt");
            const string id = "4f2504e0-4f89-11d3-9a0c-0305e82c3302";
            string Receipt(string uid, string previous, string text) =>
                $"<document table='I_BELEG' uid='{uid}' {previous} type='3' name='Beleg'><property name='UNIQUE_DOK_ID'>{id}</property><property name='BELEG_NR'>42</property>" +
                $"<property name='BUCHUNGSTEXT'>{text}</property><document type='1' name='Beleg' file='files/beleg.pdf' format='PDF' fileDate='03.01.2026' fileTime='10:00:00' /></document>";

            var import = ExportPackage(folder, "<archive>" + Receipt("00C1", "revisionUid='00C0'", "Miete Januar") + Receipt("00C0", "", "Miete") + "</archive>",
                $"<XmlDokumentliste><XmlDocument><Uniquedokid>{id}</Uniquedokid><Externedokid>42</Externedokid><DokumenteId>42</DokumenteId><XhDoc>00C1</XhDoc></XmlDocument></XmlDokumentliste>",
                "I_BELEG");

            var list = new System.Xml.XmlDocument();
            list.Load(Path.Combine(import, "1-Paket.xml"));
            Assert.AreEqual("42", list.SelectSingleNode("/XmlDokumentliste/XmlDocument/XmlRevision/XmlDocument/Externedokid")?.InnerText);
            Assert.AreEqual("Miete", list.SelectSingleNode("/XmlDokumentliste/XmlDocument/XmlRevision/XmlDocument/Beschreibung")?.InnerText);
            Assert.AreEqual("beleg.pdf", list.SelectSingleNode("/XmlDokumentliste/XmlDocument/XmlStrukturElement/Dateiname")?.InnerText);
        }

        /// <summary>068: the frames of a scanned page (a stamp with its image) are written into the document's XML through
        /// XmlFrame's pre-generated serializer ([XmlSerializerAssembly]), the stamp image into MediaData\Stamps.</summary>
        [TestMethod]
        public void ExportDocuments_ScanWithStampFrame_ExportsTheFrameAndItsImage() {
            var folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "ubi", "files"));
            File.WriteAllText(Path.Combine(folder, "ubi", "files", "scan.tif"), "II*");
            File.WriteAllText(Path.Combine(folder, "ubi", "files", "stamp.bmp"), "BM");
            const string id = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";

            var import = ExportPackage(folder, $"<archive><document table='I_ARCHIV' uid='00A1' type='3' name='Scan'><property name='UNIQUE_DOK_ID'>{id}</property><property name='DOKU_NR'>7</property>" +
                "<document type='0' name='Scan' file='files/scan.tif' format='TIF' fileDate='02.01.2026' fileTime='10:00:00'>" +
                "<frame type='9' x='10' y='10' wx='100' wy='20' text='Eingang'><stamp image='files/stamp.bmp' text='Eingang' /></frame></document></document></archive>",
                $"<XmlDokumentliste><XmlDocument><Uniquedokid>{id}</Uniquedokid><Externedokid>7</Externedokid><DokumenteId>7</DokumenteId><XhDoc>00A1</XhDoc></XmlDocument></XmlDokumentliste>",
                "I_ARCHIV");

            var document = new System.Xml.XmlDocument();
            document.Load(Path.Combine(import, "MediaData", "Document_" + id + ".xml"));
            var frame = document.SelectSingleNode("//subdocuments/document/frames/frame");
            Assert.IsNotNull(frame, document.OuterXml);
            Assert.AreEqual("Eingang", frame.SelectSingleNode("stamp/stampText")?.InnerText);
            Assert.AreEqual(1, Directory.GetFiles(Path.Combine(import, "MediaData", "Stamps")).Length);
        }

        /// <summary>068 on a machine whose time zone is not UTC: a frame's archive timestamp is local time and is exported
        /// as that same local time with the zone's offset, not shifted by it.</summary>
        [TestMethod]
        public void ExportDocuments_FrameTimestamp_KeepsTheLocalTimeOfTheArchive() {
            var folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "ubi", "files"));
            File.WriteAllText(Path.Combine(folder, "ubi", "files", "scan.tif"), "II*");
            const string id = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            var zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
            string import;
            try {
                import = ExportPackage(folder, $"<archive><document table='I_ARCHIV' uid='00A1' type='3' name='Scan'><property name='UNIQUE_DOK_ID'>{id}</property><property name='DOKU_NR'>7</property>" +
                    "<document type='0' name='Scan' file='files/scan.tif' format='TIF' fileDate='02.01.2026' fileTime='10:00:00'>" +
                    "<frame type='9' x='10' y='10' wx='100' wy='20' text='Eingang' creationDate='02.01.2026;10:00:00' /></document></document></archive>",
                    $"<XmlDokumentliste><XmlDocument><Uniquedokid>{id}</Uniquedokid><Externedokid>7</Externedokid><DokumenteId>7</DokumenteId><XhDoc>00A1</XhDoc></XmlDocument></XmlDokumentliste>",
                    "I_ARCHIV");
            } finally {
                Environment.SetEnvironmentVariable("TZ", zone);
            }

            var document = new System.Xml.XmlDocument();
            document.Load(Path.Combine(import, "MediaData", "Document_" + id + ".xml"));
            Assert.AreEqual("2026-01-02T10:00:00.0000000+01:00", document.SelectSingleNode("//frames/frame/createdDate")?.InnerText, document.OuterXml);
        }

        /// <summary>068 on a package list that an earlier run has already rewritten: the entry's old structure elements are
        /// replaced, so each exported file is listed once.</summary>
        [TestMethod]
        public void ExportDocuments_ListOfAnEarlierRun_ListsEachStructureElementOnce() {
            var folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "ubi", "files"));
            File.WriteAllText(Path.Combine(folder, "ubi", "files", "brief.pdf"), "%PDF-1.4 letter");
            const string id = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";

            var import = ExportPackage(folder, $"<archive><document table='I_ARCHIV' uid='00A1' type='3' name='Brief'><property name='UNIQUE_DOK_ID'>{id}</property><property name='DOKU_NR'>7</property>" +
                "<document type='1' name='Brief' file='files/brief.pdf' format='PDF' fileDate='02.01.2026' fileTime='10:00:00' /></document></archive>",
                $"<XmlDokumentliste><XmlDocument><Uniquedokid>{id}</Uniquedokid><Externedokid>7</Externedokid><DokumenteId>7</DokumenteId><XhDoc>00A1</XhDoc>" +
                "<XmlStrukturElement><Dateiname>brief.pdf</Dateiname><Dateipfad>1\\MediaData\\0\\0\\0\\brief.pdf</Dateipfad></XmlStrukturElement></XmlDocument></XmlDokumentliste>",
                "I_ARCHIV");

            var list = new System.Xml.XmlDocument();
            list.Load(Path.Combine(import, "1-Paket.xml"));
            Assert.AreEqual(1, list.SelectNodes("/XmlDokumentliste/XmlDocument/XmlStrukturElement").Count, list.OuterXml);
        }
            /// <summary>074: runs Configure.exe with the option on the migration database DMS_MIGRATION of a SQL Server stand-in
        /// and a config DB whose system path holds the ServiceManager stand-in; returns its output.</summary>
        private static string Configure(string folder, string configDb, params string[] args) {
            var components = Path.Combine(folder, "Components.xml");
            File.WriteAllText(components, $"<components><component id='K0000264' installed='true'><dataCategory name='DATA' active='{folder}' /></component></components>");
            using (var sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"), Path.Combine(Root, "PeldeRel.Migration.Service", "src", "Schema"))) {
                var code = Run("PeldeRel.Migration.Wizard.Configure", "Configure.exe", string.Join(" ", args.Select(a => "\"" + a + "\"")), out var output,
                    "Torderel.Framework.ComponentsFile=" + components, "Torderel.Framework.SqlServer=127.0.0.1," + sql.Port, "Torderel.ConfigDB.File=" + configDb,
                    "ServiceManager.File=" + Path.Combine(folder, "services.txt"));
                Assert.AreEqual(0, code, output);
                using (var connection = new SqlConnection(sql.ConnectionString("DMS_MIGRATION"))) {
                    connection.Open();
                    var rows = new SqlCommand("SELECT startDay, endDay, startTime, endTime FROM [Torderel].[u_dmsmig_schedule] ORDER BY startDay", connection).ExecuteReader();
                    while (rows.Read()) output += $"\nschedule {rows[0]} {rows[1]} {rows[2]} {rows[3]}";
                    rows.Close();
                    output += "\nserver " + new SqlCommand("SELECT [value] FROM [Torderel].[u_dmsmig_settings] WHERE [key] = 'WindowsServiceServerName'", connection).ExecuteScalar();
                }
                return output;
            }
        }

        /// <summary>074 -EnableCustomSchedule: the hours marked in the CSV grid (22-24 o'clock Monday) become one time slot
        /// of the migration schedule, its times stored as time values.</summary>
        [TestMethod]
        public void Configure_EnableCustomSchedule_SavesTheMarkedHoursAsTimeSlots() {
            var folder = NewFolder();
            var csv = Path.Combine(folder, "CustomSchedule.csv");
            File.WriteAllLines(csv, new[] { "Stunde;Mo;Di;Mi;Do;Fr;Sa;So" }.Concat(Enumerable.Range(0, 24).Select(h => h + ";" + (h >= 22 ? "x" : "") + ";;;;;;")));

            var output = Configure(folder, Path.Combine(folder, "ConfigDB.xml"), "-EnableCustomSchedule", csv);

            StringAssert.Contains(output, "Custom schedule successfully enabled");
            StringAssert.Contains(output, "schedule 1 2 22:00:00 00:00:00");
        }

        /// <summary>074 -InstallGlobalMigrationService on a migration hosting server: the broker service is installed through
        /// the service tool (as Network Service, on demand), its plug-in entered for K0000264 in the config DB and this
        /// machine recorded as the migration server.</summary>
        [TestMethod]
        public void Configure_InstallGlobalMigrationService_InstallsTheBrokerAndRegistersItsPlugIn() {
            var folder = NewFolder();
            var configDb = Path.Combine(folder, "ConfigDB.xml");
            File.WriteAllText(configDb, $"<configDB systemPath='{Path.Combine(Root, "stubs", "ServiceManager", "bin", "Debug", "net48")}'>" +
                $"<machine name='{Environment.MachineName}' roles='MigrationHostingServer' /><component id='K0000264' /></configDB>");

            var output = Configure(folder, configDb, "-InstallGlobalMigrationService");

            StringAssert.Contains(output, "Global migration service successfully installed");
            StringAssert.Contains(output, "server " + Environment.MachineName);
            StringAssert.Contains(File.ReadAllText(Path.Combine(folder, "services.txt")), "PeldeRel.Migration.MigrationBrokerService\tDEMAND\tStopped\tNT AUTHORITY\\NetworkService");
            StringAssert.Contains(File.ReadAllText(configDb), "<plugIn name=\"PeldeRel.Migration.MigrationBrokerService\" version=\"4.0.0.0\"");
        }
    }
}
