// Stand-in for the new DMS's functional level settings: raising the data path's functional level.
namespace PeldeRel.Workflow
{
    public interface IFunctionalLevelSettingsWorkItem
    {
        /// <summary>Whether raising the level first shows its warning.</summary>
        bool ShowWarningMessage { get; set; }

        /// <summary>Raises the functional level of the active data path to the highest one.</summary>
        void UpgradeToMaximum();
    }
}
