/*
 * Resolves the old archive's database path once per instance. On the first request it takes the
 * program directory from the first of two environment components that is installed, puts that
 * directory in front of the process PATH, and then reads the database entry through the archive's
 * client library. The result is cached in a field, so later calls skip all three steps. The
 * environment manager is fetched lazily from the work item's services.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;

using Com.Saperion.UBI;

using Torderel.Framework.Environment;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
    public class SaperionAccess
    {
        private readonly Torderel.Framework.WorkItemModel.WorkItem _workItem;

        private Torderel.Framework.Environment.IEnvironmentManager EnvironmentManager
        {
            get
            {
                return _environmentManager ??
                       (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true));
            }
        }

        private Torderel.Framework.Environment.IEnvironmentManager _environmentManager;
        private string _DbPathDmsClassic;

        private string DbPath
        {
            // Once GetDbPath returns a non-null string it is kept, so PATH is changed at most once
            // for this instance. A null result would repeat the whole lookup on the next call.
            get { return _DbPathDmsClassic ?? (_DbPathDmsClassic = GetDbPath()); }
        }

        public SaperionAccess(Torderel.Framework.WorkItemModel.WorkItem workItem)
        {
            _workItem = workItem;
        }

        public string GetDatabasePathDmsClassic()
        {
            return DbPath;
        }

        private string GetDbPath()
        {
            // The order matters: the program directory is already on PATH when the archive read
            // creates its Application object.
            AddStringToPathVariable(GetDmsProgramPath());
            return ReadDataPathFromSaperion();
        }

        private string GetDmsProgramPath()
        {
            // The second component is consulted only when the first is not installed or has an
            // empty program path.
            string progPath = GetProgPathFromComponent("K0000150");

            if (string.IsNullOrEmpty(progPath))
            {
                return GetProgPathFromComponent("K0000128");
            }
            return progPath;
        }

        private string GetProgPathFromComponent(string componentId)
        {
            var databaseConfig = EnvironmentManager.GetComponent(componentId);
            // A component that is not successfully installed counts as having no program path.
            if (!databaseConfig.IsSuccessfullyInstalled())
            {
                return string.Empty;
            }
            return databaseConfig.ProgPath;
        }

        private static void AddStringToPathVariable(string peldeRelProgramPath)
        {
            var path = System.Environment.GetEnvironmentVariable("PATH");
            // The directory goes in front, so it is searched before the existing entries. The
            // change affects only this process's environment.
            path = peldeRelProgramPath + ";" + path;
            System.Environment.SetEnvironmentVariable("PATH", path);
        }

        private static string ReadDataPathFromSaperion()
        {
            using (var ubiApplication = new Application())
            {
                ubiApplication.SetErrorsEnabled(false);
                return ubiApplication.ReadString("TORDEREL Database", "Database", "");
            }
        }
    }
}
