/*
 * Runs migration plug-ins chosen on the command line and restores backed-up logs and settings,
 * handing each request to a service from the work item's Services. Arguments use the form
 * -Name=value. The plug-in key and registration key are picked out of them and passed on, as null
 * when absent or malformed. The restore methods return the location the backup manager reports
 * once it has restored.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Configure.Workflow
{
    public class DdmaMigrationWorkItem : WorkItem
    {
        private IDdmaMigrationManager _ddmaMigrationManager;

        private IMigrationInfosBackupManager _migrationInfosBackupManager;

        /// <summary>
        /// Fetched from Services on first use and cached, like the backup manager below.
        /// </summary>
        private IDdmaMigrationManager DdmaMigrationManager
        {
            get { return _ddmaMigrationManager ?? (_ddmaMigrationManager = Services.Get<IDdmaMigrationManager>(true)); }
        }

        private IMigrationInfosBackupManager MigrationInfosBackupManager
        {
            get { return _migrationInfosBackupManager ?? (_migrationInfosBackupManager = Services.Get<IMigrationInfosBackupManager>(true)); }
        }

        /// <exception cref="InvalidOperationException">The best PDA version for the main DDMA version is not available.</exception>
        public RemoteDdmaMigrationResult ExecuteDdmaPlugIn(string[] arguments)
        {
            // Either key may be null. The manager receives the keys exactly as they were found.
            string plugInKey = GetPlugInKey(arguments);
            string registrationKey = GetRegistrationKey(arguments);

            return ExecutePlugIn(plugInKey, registrationKey);
        }

        public IList<DdmaMigrationExecutionConfiguration> GetPlugInList()
        {
            return DdmaMigrationManager.GetDdmaMigrationPlugIns();
        }

        /// <summary>
        /// Restores first, then reads the restore path from the manager.
        /// </summary>
        public string RestoreLogFiles()
        {
            this.MigrationInfosBackupManager.RestoreLogFiles();

            return this.MigrationInfosBackupManager.LogRestorePath;
        }

        public string RestoreMigrationSettings()
        {
            this.MigrationInfosBackupManager.RestoreMigrationSettings();

            return this.MigrationInfosBackupManager.MigrationSettingsRestorePath;
        }

        private static string GetPlugInKey(string[] arguments)
        {
            return GetDefinedArgument(arguments, "-PlugInKey");
        }

        private static string GetRegistrationKey(string[] arguments)
        {
            return GetDefinedArgument(arguments, "-RegistrationKey");
        }

        /// <summary>
        /// Stops at the first argument whose start matches the name, ignoring case, even if that
        /// argument then yields no value. Null comes back when no argument matches.
        /// </summary>
        private static string GetDefinedArgument(string[] arguments, string argumentName)
        {
            foreach (string argument in arguments)
            {
                if (argument.StartsWith(argumentName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return GetDefinedArgument(argument, argumentName);
                }
            }

            return null;
        }

        private static string GetDefinedArgument(string argument, string argumentName)
        {
            // A bare name such as -PlugInKey with no value gives null.
            if (string.Compare(argument, argumentName, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return null;
            }

            // Example: -PlugInKey=abc splits into two parts and gives abc. -PlugInKey=a=b splits
            // into three parts and gives null. -PlugInKeyX=abc also gives null, because its first
            // part is not exactly the name.
            string[] splitArgument = argument.Split('=');

            if (splitArgument.Length == 2 && string.Compare(splitArgument[0], argumentName, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return splitArgument[1];
            }

            return null;
        }

        /// <exception cref="InvalidOperationException">The best PDA version for the main DDMA version is not available.</exception>
        private RemoteDdmaMigrationResult ExecutePlugIn(string plugInKey, string registrationKey)
        {
            // Only the two keys are set; every other member of the configuration keeps its
            // default.
            DdmaMigrationExecutionConfiguration executingPlugInValue = new DdmaMigrationExecutionConfiguration
                                                                           {
                                                                               PlugInKey = plugInKey,
                                                                               RegistrationKey = registrationKey
                                                                           };

            return DdmaMigrationManager.ExecutePlugIn(executingPlugInValue);
        }
    }
}
