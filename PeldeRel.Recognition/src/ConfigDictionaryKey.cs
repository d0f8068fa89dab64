/*
 * Keys for the service's configuration dictionary, with explicit values 0 to 7.
 */
namespace PeldeRel.Recognition
{
    public enum ConfigDictionaryKey
    {
        MaxAnalyserClients = 0,
        SmartfixWebServerIp = 1,
        TimeSpan = 2,
        MinPort = 3,
        MaxPort = 4,
        StartMatchingData = 5,
        MatchingDataExecution = 6,
        FocusMatickLockTimestamp = 7
    }
}
