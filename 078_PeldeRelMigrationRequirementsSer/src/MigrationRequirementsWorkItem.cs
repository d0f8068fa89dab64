/*
 * The migration requirements work item the readiness service (MigrationRequirementsService) forwards to; written here,
 * the original is not in the repo. It answers from what this installation holds: the disk of the new DMS's data path,
 * the classic archive's files (component K0000128's data folder), the classic client's login and ACL search (as
 * CheckDmsClassicUser does), the mail retrieval service (124's client), the framework's run licences, the global
 * import folder settings of the configuration (029) and the migration settings (055). What needs the classic archive's own administration (its ACL, group, user and medium tables, its
 * areas, the e-mail archive, the supported version ranges) is not in the repo: those members say so with
 * NotSupportedException, which the inspection reports as its error.
 */
using System;
using System.Collections.Generic;
using System.IO;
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

        public List<MissingAclRightsEntry> GetMissingAclRights() => throw NotInRepo("the classic archive's ACL groups");

        public List<AclRuleEntry> GetAclRules(bool isArpImported) => throw NotInRepo("the classic archive's ACL rules");

        public void StartCheckDocuAcls() => throw NotInRepo("the classic archive's USER table");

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

        public List<string> GetDefectMedias() => throw NotInRepo("the classic archive's media");

        public bool IsValidDmsClassicVersion() => throw NotInRepo("the supported range of the classic kernel's version");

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

        public List<RemoteAreaClassic> GetAreasDmsClassic() => throw NotInRepo("the classic archive's areas");

        /// <summary>As CheckDmsClassicUser: the Windows user logs in to the classic client without name and password.</summary>
        public bool IsUserSynchronized() => WithClassicClient(client => true);

        public bool IsAnwaltInstalled() => throw NotInRepo("the component of DMS classic Anwalt");

        public bool CheckDocumentsWithAkte() => throw NotInRepo("the classic archive's file (Akte) assignment of documents");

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

        public List<GroupMember> GetGroupMembers() => throw NotInRepo("the classic archive's groups");

        public bool IsBrvHauptadmin() => throw NotInRepo("the rights administration's main administrators");

        public bool HasMailDokIdInArchive() => throw NotInRepo("the e-mail archive's document ids");

        public bool IsValidEmaVersion() => throw NotInRepo("the e-mail archive kernel's version");

        public bool IsMailRetrieveServiceAccessible() => Services.Get<IMailRetrieveClient>(true).CanFindService();

        public int GetRaAreaDmsClassic() => throw NotInRepo("the classic archive's settings database");

        public int GetAreasDmsClassicCount() => throw NotInRepo("the classic archive's areas");

        public void SaveServiceMode(RemoteServiceMode remoteServiceMode) => Services.Get<IMigrationSettingsManager>(true).SaveServiceMode(remoteServiceMode);

        public RemoteServiceMode GetServiceMode() => Services.Get<IMigrationSettingsManager>(true).GetServiceMode();

        public void FixNirvanaDocuments() => throw NotInRepo("the classic archive's documents without medium");

        private static NotSupportedException NotInRepo(string what) => new NotSupportedException(what + " is not part of this repository.");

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
