/*
 * Contract for saving, resetting and reading whether the database should split automatically, and
 * for deciding a split from its size in kilobytes.
 */
namespace PeldeRel.Migration.Interface
{
    public interface ISplitDatabaseConfigurationService
    {
        void UpdateConfiguration(bool shouldAutomaticallySplit);

        bool ResetAutomaticallySplitToTheDefaultConfiguration();

        bool FetchShouldAutomaticallySplitConfiguredSetting();

        bool ShouldSplitDatabase(long currentDatabaseSizeInKilobytes);
    }
}
