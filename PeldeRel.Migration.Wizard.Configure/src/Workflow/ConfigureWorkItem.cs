/*
 * Carries out the setup actions behind the tool's commands: installing and removing the broker
 * Windows service, forcing the time configuration on with either a built-in or a
 * spreadsheet-derived schedule, switching it off again, and running the hosted-setup checks. Each
 * public method is a self-contained entry point that returns a result code for expected failures
 * and lets other exceptions propagate. Helper services are pulled from the work item's Services
 * container on first use and kept in fields. Installing touches three places in a fixed order: the
 * Windows service, a ConfigDB plug-in entry and a server-name setting. Uninstalling undoes the
 * same three, and the broker check in CheckAspScenarioManager verifies exactly these three.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Torderel.ConfigDB;
using Torderel.ConfigDB.CentralConfiguration;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.FileAccess;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.Interface.Business;
using PeldeRel.Migration.Wizard.Configure.Interface.BusinessObjects;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Configure.Workflow
{
    /// <summary>
    /// Holds no state besides the cached service references, so its public methods may be called in
    /// any order. All persistent effects go through the settings store, the schedule manager, the
    /// service installer or ConfigDB.
    /// </summary>
    public class ConfigureWorkItem : WorkItem
    {
        /// <summary>
        /// Null until the matching property is first read. The other service fields below follow
        /// the same pattern, each with its own property.
        /// </summary>
        private IMigrationSettingsManager _migrationSettingsManager;

        private IScheduleManager _scheduleManager;

        private ITimeSlotReader _timeSlotReader;

        private IInstallWindowsServiceManager _installWindowsServiceManager;

        private IConfigDBManager _configDbManager;

        private ICheckAspScenarioManager _checkAspScenarioManager;

        /// <summary>
        /// Looks the service up in the work item's Services on first access and stores it, so every
        /// later call on this instance uses the same object.
        /// </summary>
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IScheduleManager ScheduleManager
        {
            get { return _scheduleManager ?? (_scheduleManager = Services.Get<IScheduleManager>(true)); }
        }

        private ITimeSlotReader TimeSlotReader
        {
            get { return _timeSlotReader ?? (_timeSlotReader = Services.Get<ITimeSlotReader>(true)); }
        }

        private IInstallWindowsServiceManager InstallWindowsServiceManager
        {
            get { return _installWindowsServiceManager ?? (_installWindowsServiceManager = Services.Get<IInstallWindowsServiceManager>(true)); }
        }

        private IConfigDBManager ConfigDbManager
        {
            get
            {
                return _configDbManager ?? (_configDbManager = Services.Get<IConfigDBManager>(true));
            }
        }

        /// <summary>
        /// Not cached: every access asks ConfigDbManager for its ConfigDB, so component lookups use
        /// whatever database that manager holds at that moment.
        /// </summary>
        private IConfigDB ConfigDb
        {
            get { return ConfigDbManager.ConfigDB; }
        }

        private ICheckAspScenarioManager CheckAspScenarioManager
        {
            get { return _checkAspScenarioManager ?? (_checkAspScenarioManager = Services.Get<ICheckAspScenarioManager>(true)); }
        }

        /// <summary>
        /// The flag is written as bool text ("True"), which CheckIsForceUseTimeConfigurationSet
        /// reads back. It is stored before the built-in schedule, so if saving the schedule throws,
        /// the flag is already set.
        /// </summary>
        public void EnableDefaultAspSchedule()
        {
            MigrationSettingsManager.SaveSetting("ForceUseTimeConfiguration", true.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.SetDefaultAspSchedule();
        }

        /// <summary>
        /// Only writes "False" to the flag. No schedule is removed or changed here.
        /// </summary>
        public void DisableDefaultAspSchedule()
        {
            MigrationSettingsManager.SaveSetting("ForceUseTimeConfiguration", false.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <exception cref="UnauthorizedAccessException">No admin rights.</exception>
        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in:
        /// K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        /// <exception cref="InvalidCastException">The entry reference from
        /// <code>DefaultConfigInventoryMachineName</code> is not convertible to a writable entry.</exception>
        public InstallBrokerServiceResult InstallBrokerService()
        {
            // Checked before anything is changed, so a run without admin rights leaves the
            // service, ConfigDB and settings untouched and just returns the error code.
            if (!IsAdmin())
            {
                return InstallBrokerServiceResult.ErrorNoAdminRights;
            }

            // The broker is installed only on a machine whose ConfigDB inventory entry has the
            // MigrationHostingServer role. Other machines get ErrorNoHostingServer, again before
            // any change.
            if (!ConfigDb.GetCurrentMachineConfiguration().IsInRole(ConfigInventoryMachineRole.MigrationHostingServer))
            {
                return InstallBrokerServiceResult.ErrorNoHostingServer;
            }

            // Registers the broker service to run as the NetworkService account. The display name
            // and the last argument are passed to the installer as given.
            InstallWindowsServiceManager.InstallService(
                "PeldeRel.Migration.MigrationBrokerService",
                "TORDEREL DMS Migration Broker",
                "NT AUTHORITY\\NetworkService",
                "DEMAND");

            // Runs only after the service install has returned. If this step throws, the service
            // stays installed and the server name is not written, so the broker check will still
            // report it as not installed.
            AddMigrationBrokerServicePlugInInConfigDb();

            // CheckIfWindowsBrokerServiceInstalled compares this setting with
            // Environment.MachineName, so it must be the same machine name.
            WriteMigrationServerToDb(Environment.MachineName);

            return InstallBrokerServiceResult.Success;
        }

        /// <exception cref="UnauthorizedAccessException">No admin rights.</exception>
        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in:
        /// K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        /// <exception cref="InvalidCastException">The entry reference from
        /// <code>DefaultConfigInventoryMachineName</code> is not convertible to a writable entry.</exception>
        public InstallBrokerServiceResult UninstallBrokerService()
        {
            // Unlike installing, there is no hosting-role check, so removal works on any machine
            // where the user has admin rights.
            if (!IsAdmin())
            {
                return InstallBrokerServiceResult.ErrorNoAdminRights;
            }

            // Undoes the three install steps in the same order they were created.
            this.InstallWindowsServiceManager.UninstallService("PeldeRel.Migration.MigrationBrokerService");

            this.DeleteMigrationBrokerServicePlugInInConfigDb();

            // Writes an empty name rather than removing the setting. An empty name never equals a
            // machine name, so the broker check reports WindowsBrokerServiceNotInstalled
            // afterwards.
            this.WriteMigrationServerToDb(string.Empty);

            return InstallBrokerServiceResult.Success;
        }

        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in: K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        /// <exception cref="InvalidCastException">The entry reference from <code>DefaultConfigInventoryMachineName</code> is not convertible to a writable entry.</exception>
        public EnableScheduleResult EnableCustomSchedule(string customScheduleFilePath)
        {
            // The checks run in order and each maps to its own result code. Nothing is written
            // unless all of them pass.
            if (!File.Exists(customScheduleFilePath))
            {
                return EnableScheduleResult.FileNotExisting;
            }

            // A file can exist yet be locked or unreadable. Opening it once here turns such a
            // failure into FileNotAccessible instead of an exception from the reader.
            if (!IsFileAccessible(customScheduleFilePath))
            {
                return EnableScheduleResult.FileNotAccessible;
            }

            // Requires the fixed grid shape checked by CsvTimeSlotReader: a header line plus 24
            // hour rows, each with a label cell and seven day cells.
            if (!TimeSlotReader.IsFileValid(customScheduleFilePath))
            {
                return EnableScheduleResult.ScheduleInvalid;
            }

            // ReadTimeSlots validates the file again and returns an empty list if that fails. In
            // that case the result is ScheduleEmpty rather than an exception.
            IList<RemoteScheduleTimeSlot> timeSlots = TimeSlotReader.ReadTimeSlots(customScheduleFilePath);

            // A valid grid with no filled cell produces no slots. Saving it would store an active
            // schedule with nothing in it, so it is rejected here.
            if (!timeSlots.Any())
            {
                return EnableScheduleResult.ScheduleEmpty;
            }

            // Stored before the flag is set, so if the save throws, ForceUseTimeConfiguration
            // keeps its previous value.
            SaveSchedule(timeSlots);

            // Uses the same bool text as EnableDefaultAspSchedule, so both paths leave the flag in
            // the form the check reads.
            MigrationSettingsManager.SaveSetting("ForceUseTimeConfiguration", true.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return EnableScheduleResult.Success;
        }

        /// <summary>
        /// Combines the four check results with bitwise OR. Success is 0 and adds nothing, so the
        /// result is 0 only when every check passes. All checks run, because | does not
        /// short-circuit. Example: service missing (0x01) plus flag not set (0x10) gives 0x11.
        /// Exceptions from the password lookup, such as an unreachable directory server, propagate
        /// to the caller.
        /// </summary>
        public CheckAspScenarioResult CheckAspScenario1(string domain, string user)
        {
            return CheckAspScenarioResult.Success | CheckAspScenarioManager.CheckIfWindowsServiceIsInstalled() | CheckAspScenarioManager.CheckIfWindowsServiceUserIsCorrect(domain, user) | CheckAspScenarioManager.CheckIfUserPasswordChanged(user) | CheckAspScenarioManager.CheckIsForceUseTimeConfigurationSet();
        }

        /// <summary>
        /// Scenario 2 is scenario 1 plus the broker check, which adds 0x08 when any of the three
        /// broker parts is missing or points at another machine.
        /// </summary>
        public CheckAspScenarioResult CheckAspScenario2(string domain, string user)
        {
            return this.CheckAspScenario1(domain, user) | CheckAspScenarioManager.CheckIfWindowsBrokerServiceInstalled();
        }

        /// <summary>
        /// Probes readability by opening a reader and disposing it at once. No content is read.
        /// </summary>
        private static bool IsFileAccessible(string filePath)
        {
            try
            {
                using (StreamReader unused = new StreamReader(filePath))
                {
                    return true;
                }
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                // Exceptions that pass the IsSystemException filter count as inaccessible. Those
                // that do not pass it propagate to the caller.
                return false;
            }
        }

        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in:
        /// K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        private void SetDefaultAspSchedule()
        {
            // Fourteen fixed slots, two per day: 03:00 to 06:00, and 20:00 to 01:00 on the
            // following day. Sunday's evening slot ends on Monday, so the list covers every night
            // of the week, including the wrap from Sunday into Monday.
            IList<RemoteScheduleTimeSlot> defaultAspSchedule = new List<RemoteScheduleTimeSlot>
                                                                   {
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Monday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Monday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Monday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Tuesday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Tuesday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Tuesday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Tuesday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Wednesday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Wednesday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Wednesday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Wednesday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Thursday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Thursday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Thursday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Thursday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Friday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Friday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Friday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Friday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Saturday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Saturday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Saturday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Saturday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Sunday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Sunday,
                                                                               StartTime = TimeSpan.FromHours(3),
                                                                               EndDay = DayOfWeek.Sunday,
                                                                               EndTime = TimeSpan.FromHours(6),
                                                                           },
                                                                       new RemoteScheduleTimeSlot
                                                                           {
                                                                               StartDay = DayOfWeek.Sunday,
                                                                               StartTime = TimeSpan.FromHours(20),
                                                                               EndDay = DayOfWeek.Monday,
                                                                               EndTime = TimeSpan.FromHours(1),
                                                                           }
                                                                   };

            SaveSchedule(defaultAspSchedule);
        }

        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in:
        /// K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        private void SaveSchedule(IList<RemoteScheduleTimeSlot> timeSlots)
        {
            // Every schedule saved here is marked active and carries the given slots unchanged. No
            // sorting or merging is done.
            RemoteSchedule schedule = new RemoteSchedule { IsActive = true, TimeSlots = timeSlots };

            ScheduleManager.SaveSchedule(schedule);
        }

        /// <exception cref="EntryNotFoundException">Can not find the entry defined in: K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        private void AddMigrationBrokerServicePlugInInConfigDb()
        {
            // Uses the same component, name and version as
            // DeleteMigrationBrokerServicePlugInInConfigDb and
            // IsMigrationBrokerServicePlugInInConfigDb, so changing one of these strings means
            // changing all three places.
            IConfigPlugIn plugIn = ConfigDb.GetComponent("K0000264").AddPlugIn("PeldeRel.Migration.MigrationBrokerService", "4.0.0.0");

            // Tells ConfigDB the profile type and the handler by full type name, and names the
            // config file used as the plug-in's source.
            plugIn.ConfigProfileTypeRef = typeof(Torderel.Framework.ConfigurationModel.XmlConfigProfile).FullName;
            plugIn.Handler = typeof(ComponentPlugIn).FullName;
            plugIn.SourceName = "PeldeRel.Migration.MigrationService.config";

            // Adds one category named like the plug-in itself.
            plugIn.AddCategory("PeldeRel.Migration.MigrationBrokerService");
        }

        /// <exception cref="EntryNotFoundException">Can not find the entry defined in: K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        private void DeleteMigrationBrokerServicePlugInInConfigDb()
        {
            // Removes by the same name and version pair that
            // AddMigrationBrokerServicePlugInInConfigDb registered.
            this.ConfigDb.GetComponent("K0000264").RemovePlugIn("PeldeRel.Migration.MigrationBrokerService", "4.0.0.0");
        }

        /// <exception cref="NotConvertableException">Can not convert ConfigDB.DefaultConfigInventoryMachineName</exception>
        /// <exception cref="EntryNotFoundException">Can not find the entry defined in: K0000264/DDMA.Migration/WindowsServiceServerName<br />
        /// DefaultConfigInventoryMachineName</exception>
        /// <exception cref="InvalidCastException">The entry reference from <code>DefaultConfigInventoryMachineName</code> is not convertible to a writable entry.</exception>
        private void WriteMigrationServerToDb(string migrationServerName)
        {
            // Stored as a plain string setting: install writes the machine name, uninstall writes
            // an empty string.
            MigrationSettingsManager.SaveSetting("WindowsServiceServerName", migrationServerName);
        }

        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role.
        /// Under UAC a process that is not elevated gets false.
        /// </summary>
        private static bool IsAdmin()
        {
            // The identity wraps a token handle, so it is disposed after the role test.
            using (WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(windowsIdentity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
