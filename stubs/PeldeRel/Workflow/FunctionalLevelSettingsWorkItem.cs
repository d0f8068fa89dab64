// Stand-in for the new DMS's functional level settings. The level of a data path is kept in the file
// "FunctionalLevel.txt" in it (none: level 0); UpgradeToMaximum raises it to MaximumLevel.
namespace PeldeRel.Workflow
{
    using System.IO;
    using PeldeRel.Business;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(IFunctionalLevelSettingsWorkItem))]
    public class FunctionalLevelSettingsWorkItem : WorkItem, IFunctionalLevelSettingsWorkItem
    {
        public const string LevelFile = "FunctionalLevel.txt";

        public const int MaximumLevel = 3;

        public bool ShowWarningMessage { get; set; } = true;

        public static int GetLevel(string dataPath)
        {
            var file = Path.Combine(dataPath, LevelFile);
            return File.Exists(file) && int.TryParse(File.ReadAllText(file).Trim(), out var level) ? level : 0;
        }

        public void UpgradeToMaximum()
        {
            var dataPath = this.Services.Get<ISystemManager>(true).ActiveDataPath;
            var level = GetLevel(dataPath);
            if (level >= MaximumLevel)
            {
                return;
            }

            if (this.ShowWarningMessage)
            {
                Tracer.Warning("PeldeRel.Workflow", "The functional level of {0} is raised from {1} to {2}; older clients can no longer work on it.", dataPath, level, MaximumLevel);
            }

            File.WriteAllText(Path.Combine(dataPath, LevelFile), MaximumLevel.ToString());
        }
    }
}
