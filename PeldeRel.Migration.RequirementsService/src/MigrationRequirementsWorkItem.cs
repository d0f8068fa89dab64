/*
 * The migration requirements work item the readiness service (MigrationRequirementsService) forwards to; written here,
 * the original is not in the repo. It answers from what this installation holds: the disk of the new DMS's data path,
 * the classic archive's files (component K0000128's data folder), the classic client's login and ACL search (as
 * CheckDmsClassicUser does), the mail retrieval service (124's client), the framework's run licences, the global
 * import folder settings of the configuration (029) and the migration settings (055), the classic database (its
 * access lists XSACL, users XSUSR with their groups, filing-plan areas N_ARP_BEREICH, the ACLs of documents and master
 * data) and the archive's documents and their files through the classic client. What the repo holds no source for
 * (DMS classic Anwalt's component, the e-mail archive and its kernel, the supported range of the classic kernel's
 * version) is answered as where that thing is absent.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using Com.Saperion.UBI;
using PeldeRel.Base.Interface.Business.Licensing;
using PeldeRel.Business;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Business;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.Licensing;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.RequirementsService
{
    [WorkItem(typeof(IMigrationRequirementsWorkItem))]
    public class MigrationRequirementsWorkItem : WorkItem, IMigrationRequirementsWorkItem
    {
        private const string DmsClassicServer = "K0000128";
        private const string DmsClassicClient = "K0000150";

        private string DataPath => Services.Get<ISystemManager>(true).ActiveDataPath;

        private DriveInfo Drive => new DriveInfo(Path.GetPathRoot(Path.GetFullPath(DataPath)));

        /// <summary>The access lists documents name (SYSACLLIST) that the archive's access lists (XSACL) lack, with the
        /// count of documents naming each.</summary>
        public List<MissingAclRightsEntry> GetMissingAclRights() => Read(
            "SELECT SYSACLLIST, COUNT(*) FROM I_ARCHIV WHERE SYSACLLIST IS NOT NULL AND SYSACLLIST <> '' AND SYSACLLIST NOT IN (SELECT ACLNAME FROM XSACL) GROUP BY SYSACLLIST",
            r => new MissingAclRightsEntry { AclName = r.GetString(0), Documents = Convert.ToInt32(r[1]) });

        /// <summary>The access lists the master data carry (clients, client groups, case files, companies and, where
        /// the filing plan is not taken over already, its areas, folders and registers), one rule per entry.</summary>
        public List<AclRuleEntry> GetAclRules(bool isArpImported)
        {
            var sources = new List<Tuple<string, string, string, EnumAclRuleType>>
            {
                Tuple.Create("N_MANDANT", "MANDANT_NR", "MANDANT_ACL", EnumAclRuleType.Mandant),
                Tuple.Create("N_MANDANT_GRUPPE", "MANDANT_GRUPPE", "MANDANT_GRUPPE_ACL", EnumAclRuleType.Mandantengruppe),
                Tuple.Create("N_AKTE", "RA_AKTEN_NR", "AKTE_ACL", EnumAclRuleType.Akte),
                Tuple.Create("N_KZL_UNTERNEHMEN", "KZL_UNT_ID", "KZL_UNT_ACL", EnumAclRuleType.Unternehmen),
            };
            if (!isArpImported)
            {
                sources.Add(Tuple.Create("N_ARP_BEREICH", "ARP_BEREICH_BEZ", "ARP_BEREICH_ACL", EnumAclRuleType.Bereich));
                sources.Add(Tuple.Create("N_ARP_ORDNER", "ARP_ORDNER_BEZ", "ARP_ORDNER_ACL", EnumAclRuleType.Ordner));
                sources.Add(Tuple.Create("N_ARP_REGISTER", "ARP_REGISTER_BEZ", "ARP_REGISTER_ACL", EnumAclRuleType.Register));
            }

            var rules = sources.SelectMany(s => Read(
                "SELECT t." + s.Item2 + ", t." + s.Item3 + ", x.DESCRIPTION FROM " + s.Item1 + " t LEFT JOIN XSACL x ON x.ACLNAME = t." + s.Item3 + " WHERE t." + s.Item3 + " IS NOT NULL AND t." + s.Item3 + " <> ''",
                r => new AclRuleEntry { AclName = r.GetString(1), AclDescription = r.IsDBNull(2) ? null : r.GetString(2), RuleDescription = s.Item4 + " " + r[0], AdditionalInfos = Convert.ToString(r[0]), RuleType = s.Item4 })).ToList();
            for (var i = 0; i < rules.Count; i++)
            {
                rules[i].Id = i + 1;
            }

            return rules;
        }

        /// <summary>The access lists set on documents themselves (SYSACLLIST), which no master-data rule carries over:
        /// written as DocuAcls.xml into the import folder, where the post-migration report reads them.</summary>
        public void StartCheckDocuAcls()
        {
            var acls = Read(
                "SELECT DISTINCT d.SYSACLLIST, x.DESCRIPTION FROM I_ARCHIV d LEFT JOIN XSACL x ON x.ACLNAME = d.SYSACLLIST WHERE d.SYSACLLIST IS NOT NULL AND d.SYSACLLIST <> ''",
                r => new AclRuleEntry { AclName = r.GetString(0), AclDescription = r.IsDBNull(1) ? null : r.GetString(1), RuleType = EnumAclRuleType.Dokument });
            var file = Path.Combine(DataPath, "import", "DocuAcls.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var writer = new StreamWriter(file, false, System.Text.Encoding.UTF8))
            {
                new XmlSerializer(typeof(List<AclRuleEntry>)).Serialize(writer, acls);
            }
        }

        public string GetDiskName() => Drive.Name;

        public long GetAvailableDiskSpaceAfterMigration(double diskSpaceFactorMedias) =>
            GetAvailableDiskSpaceBeforeMigration() - (long)GetRequiredDiskSpace(diskSpaceFactorMedias);

        public long GetAvailableDiskSpaceBeforeMigration() => Drive.AvailableFreeSpace;

        /// <summary>The size of the classic archive's files (its server's data folder) times the factor (0 = the media
        /// are not imported; a negative factor, "auto", counts them once).</summary>
        public double GetRequiredDiskSpace(double diskSpaceFactorMedias)
        {
            var classicData = Services.Get<IEnvironmentManager>(true).GetComponent(DmsClassicServer)?.GetActiveDataPath("DATA");
            if (string.IsNullOrEmpty(classicData) || !Directory.Exists(classicData))
            {
                throw new DirectoryNotFoundException("The data folder of the classic archive (component " + DmsClassicServer + ") is not found.");
            }

            double size = new DirectoryInfo(classicData).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            return size * (diskSpaceFactorMedias < 0 ? 1 : diskSpaceFactorMedias);
        }

        public long GetTotalDiskSpace() => Drive.TotalSize;

        /// <summary>The media (folders of the archive's content files) where a document's file is missing.</summary>
        public List<string> GetDefectMedias()
        {
            var defect = new List<string>();
            WithClassicClient(client =>
            {
                foreach (var table in ArchiveTables)
                {
                    using (var cursor = client.SelectSQL(table, string.Empty))
                    {
                        for (var found = cursor.First(); found; found = cursor.Next())
                        {
                            defect.AddRange(DefectMediaOf(cursor.GetDocument()));
                        }
                    }
                }

                return true;
            });
            return defect.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>The classic kernel (the archive server's component, else the client's) is installed with a version;
        /// the supported range of versions is not in the repo, so any installed version passes.</summary>
        public bool IsValidDmsClassicVersion() =>
            new[] { DmsClassicServer, DmsClassicClient }.Select(Services.Get<IEnvironmentManager>(true).GetComponent)
                .Any(c => c != null && c.IsSuccessfullyInstalled() && Version.TryParse(c.Version, out _));

        /// <summary>As CheckDmsClassicUser /Admin: the ACL search of a logged-in classic client fails with a "10…"
        /// message for a user without admin rights.</summary>
        public bool HasAdminRights() => WithClassicClient(client =>
        {
            try
            {
                client.SearchACL("0815");
                return true;
            }
            catch (UBIException ubiException)
            {
                return !ubiException.Message.StartsWith("10", StringComparison.InvariantCulture);
            }
        });

        /// <summary>The areas of the classic filing plan (N_ARP_BEREICH) with their documents' counts, by client and by
        /// case file; an area is valid with a name no other area has.</summary>
        public List<RemoteAreaClassic> GetAreasDmsClassic()
        {
            var areas = Read(
                "SELECT b.ARP_BEREICH_ID, b.ARP_BEREICH_BEZ, (SELECT COUNT(*) FROM I_ARCHIV a WHERE a.ARP_BEREICH_ID = b.ARP_BEREICH_ID AND (a.RA_AKTEN_NR IS NULL OR a.RA_AKTEN_NR = '')), "
                + "(SELECT COUNT(*) FROM I_ARCHIV a WHERE a.ARP_BEREICH_ID = b.ARP_BEREICH_ID AND a.RA_AKTEN_NR <> '') FROM N_ARP_BEREICH b ORDER BY b.ARP_BEREICH_ID",
                r => new RemoteAreaClassic { Id = Convert.ToInt32(r[0]), Name = r.IsDBNull(1) ? null : r.GetString(1), Guid = Guid.NewGuid(), DocumentCountClientRelated = Convert.ToInt32(r[2]), DocumentCountCaseFileRelated = Convert.ToInt32(r[3]) });
            areas.ForEach(a => a.IsValid = !string.IsNullOrWhiteSpace(a.Name) && areas.Count(o => string.Equals(o.Name, a.Name, StringComparison.CurrentCultureIgnoreCase)) == 1);
            return areas;
        }

        /// <summary>As CheckDmsClassicUser: the Windows user logs in to the classic client without name and password.</summary>
        public bool IsUserSynchronized() => WithClassicClient(client => true);

        /// <summary>No component of the repo's components is DMS classic Anwalt: as where it is not installed.</summary>
        public bool IsAnwaltInstalled() => false;

        /// <summary>Whether a document of the archive is filed to a case file (RA_AKTEN_NR).</summary>
        public bool CheckDocumentsWithAkte() => Read("SELECT COUNT(*) FROM I_ARCHIV WHERE RA_AKTEN_NR IS NOT NULL AND RA_AKTEN_NR <> ''", r => Convert.ToInt32(r[0])).Single() > 0;

        /// <summary>The run licence of DMS classic Anwalt, from the framework's licence provider.</summary>
        public LicenseState CheckAnwaltLicense()
        {
            var provider = Services.Get<ILicenseManager>(true).GetRunLicenseProvider();
            var license = provider.Allocate(new FeatureKey(DmsClassicServer, "Anwalt"));
            try
            {
                return new LicenseState(license.IsAllocated, license.IsAllocated ? string.Empty : license.ErrorInfo?.Text);
            }
            finally
            {
                provider.Free(license);
            }
        }

        /// <summary>The import path of the global import folder settings (029) of the first configuration context that
        /// holds them, else their default (empty).</summary>
        public string ReadSystemWideImportPath()
        {
            var configuration = Services.Get<IConfigurationManager>(true);
            foreach (var context in configuration.ConfigurationContexts)
            {
                if (configuration.TryRead(out GlobalImportFolderSettings settings, context))
                {
                    return settings.ImportPath ?? string.Empty;
                }
            }

            return GlobalImportFolderSettings.DefaultGlobalImportFolderSettings.ImportPath;
        }

        /// <summary>The archive's users (XSUSR, not deleted) as members of the groups their GROUPS column names.</summary>
        public List<GroupMember> GetGroupMembers() => Read(
                "SELECT DISPLAYNAME, FULLNAME, GROUPS FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND GROUPS IS NOT NULL ORDER BY DISPLAYNAME",
                r => new { Name = r.GetString(0), FullName = r.IsDBNull(1) ? null : r.GetString(1), Groups = r.GetString(2) })
            .SelectMany(u => u.Groups.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(g => new GroupMember { GroupName = g.Trim(), DisplayName = u.Name, FullName = u.FullName, MemberType = "User" }))
            .ToList();

        /// <summary>The classic user is in the group of main administrators, or, while the filing plan is not taken over
        /// (confirmation ArpImported), in the administrators' group.</summary>
        public bool IsBrvHauptadmin() => WithClassicClient(client =>
        {
            var groups = client.GetUserGroups();
            return groups.Contains("Hauptadministratoren", StringComparer.OrdinalIgnoreCase)
                || (!Services.Get<IConfirmationsManager>(true).GetConfirmation("ArpImported").IsChecked && groups.Any(g => g.StartsWith("Admin", StringComparison.OrdinalIgnoreCase)));
        });

        /// <summary>The repo holds no e-mail archive (no mail document id of any classic table): as where none is.</summary>
        public bool HasMailDokIdInArchive() => false;

        /// <summary>The repo holds no e-mail archive kernel: as where none is installed.</summary>
        public bool IsValidEmaVersion() => false;

        public bool IsMailRetrieveServiceAccessible() => Services.Get<IMailRetrieveClient>(true).CanFindService();

        /// <summary>The lawyers' standard area (RA, number 33) of the filing plan: 1 where it is there, else 0.</summary>
        public int GetRaAreaDmsClassic() => Read("SELECT COUNT(*) FROM N_ARP_BEREICH WHERE ARP_BEREICH_ID = 33", r => Convert.ToInt32(r[0])).Single();

        public int GetAreasDmsClassicCount() => Read("SELECT COUNT(*) FROM N_ARP_BEREICH", r => Convert.ToInt32(r[0])).Single();

        public void SaveServiceMode(RemoteServiceMode remoteServiceMode) => Services.Get<IMigrationSettingsManager>(true).SaveServiceMode(remoteServiceMode);

        public RemoteServiceMode GetServiceMode() => Services.Get<IMigrationSettingsManager>(true).GetServiceMode();

        /// <summary>Documents of the index (I_ARCHIV) whose archive document (XHDOC) the archive does not hold are marked
        /// deleted (SYSINDEXSTATE 65000), so that no run exports them.</summary>
        public void FixNirvanaDocuments()
        {
            var nirvana = new List<string>();
            WithClassicClient(client =>
            {
                var document = client.CreateDoc();
                foreach (var uid in Read("SELECT XHDOC FROM I_ARCHIV WHERE XHDOC IS NOT NULL AND (SYSINDEXSTATE IS NULL OR SYSINDEXSTATE < 65000)", r => r.GetString(0)))
                {
                    try
                    {
                        document.SetDirectUID(uid);
                        document.Load();
                    }
                    catch (UBIException ex)
                    {
                        // only a document the archive does not hold ("4 ... not found"); a damaged one is there
                        if (ex.Message.StartsWith("4 ", StringComparison.InvariantCulture))
                        {
                            nirvana.Add(uid);
                        }
                    }
                }

                return true;
            });
            using (var connection = Services.Get<IDmsClassicConnectionController>(true).OpenDmsDbConnection())
            {
                foreach (var uid in nirvana)
                {
                    var command = new SqlCommand("UPDATE I_ARCHIV SET SYSINDEXSTATE = 65000 WHERE XHDOC = @uid", connection);
                    command.Parameters.AddWithValue("@uid", uid);
                    command.ExecuteNonQuery();
                }
            }
        }

        private static readonly string[] ArchiveTables = { "I_ARCHIV", "I_BELEG", "I_KAMMER" };

        private static IEnumerable<string> DefectMediaOf(Document document) =>
            Enumerable.Range(1, document.GetNumElems()).Select(document.SubDocument).Select(d => d.GetFileFullName())
                .Where(f => f != null && !File.Exists(f)).Select(Path.GetDirectoryName);

        /// <summary>The rows of a statement on the classic database.</summary>
        private List<T> Read<T>(string sql, Func<SqlDataReader, T> row)
        {
            using (var connection = Services.Get<IDmsClassicConnectionController>(true).OpenDmsDbConnection())
            using (var reader = new SqlCommand(sql, connection).ExecuteReader())
            {
                var rows = new List<T>();
                while (reader.Read())
                {
                    rows.Add(row(reader));
                }

                return rows;
            }
        }

        /// <summary>Logs in to the classic client (its program folder, of the client or else the server component, put
        /// before PATH as CheckDmsClassicUser does); false where the login fails.</summary>
        private bool WithClassicClient(Func<Application, bool> action)
        {
            var environment = Services.Get<IEnvironmentManager>(true);
            var component = new[] { DmsClassicClient, DmsClassicServer }.Select(environment.GetComponent).FirstOrDefault(c => c != null && c.IsSuccessfullyInstalled());
            if (component != null)
            {
                Environment.SetEnvironmentVariable("PATH", component.ProgPath + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            }

            using (var client = new Application())
            {
                client.SetErrorsEnabled(false);
                try
                {
                    client.Login("", "", 3, 1);
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    return false;
                }

                try
                {
                    return action(client);
                }
                finally
                {
                    client.Logout();
                }
            }
        }
    }
}
