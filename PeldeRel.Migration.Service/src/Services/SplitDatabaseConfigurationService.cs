/*
 * Stores and evaluates the size limit above which the database should be split, kept as a kilobyte
 * count in a single database property. UpdateConfiguration writes either the default limit or
 * long.MaxValue as a marker for no splitting. CalculateCurrentThresholdInBytes reads the value
 * back and converts it to bytes, and both ShouldSplitDatabase and
 * FetchShouldAutomaticallySplitConfiguredSetting rely on it. A stored value that doesn't parse to
 * a positive number falls back to the default limit.
 */
using System.Globalization;
using PeldeRel.Base.Interface.Data.DatabaseProperties;
using PeldeRel.Component;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.OpCodes;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Service.Services;

[Torderel.Framework.PlugInModel.Service(typeof(ISplitDatabaseConfigurationService))]
public class SplitDatabaseConfigurationService : ISplitDatabaseConfigurationService
{
    /// <summary>
    /// Equals DefaultThresholdInKilobytes times 1024, so the fallback and the stored default give
    /// the same limit.
    /// </summary>
    private const long DefaultThresholdToSplitInBytes = 2237677961216;
    
    /// <summary>
    /// This is long.MaxValue; when read back it is passed on unscaled instead of being multiplied
    /// by 1024.
    /// </summary>
    private const long ShouldNotSplitValue = 9223372036854775807;
    
    private const long MaxNumberInOneByte = 1024;
    
    // DBProperty name in db.
    private const string ThresholdPropertyName = "FileDBThreshold";

    private static long DefaultThresholdInKilobytes => 2_185_232_384;

    private readonly IServiceManager _serviceManager;

    private IDatabasePropertiesController DbPropertyController => _serviceManager.Get<IDatabasePropertiesController>(true);

    public SplitDatabaseConfigurationService([ServiceDependency] IServiceManager serviceManager)
    {
        _serviceManager = serviceManager;
    }

    public void UpdateConfiguration(bool shouldAutomaticallySplit)
    {
        using (new RecorderScope(Reasons.ConfigurationService, SplitDatabaseConfigurationServiceModule.UpdateConfiguration, $"shouldAutomaticallySplit:{shouldAutomaticallySplit}"))
        {
            // Store the default threshold, or the no-split marker if automatic splitting is switched off
            long thresholdInKilobytes = shouldAutomaticallySplit ? DefaultThresholdInKilobytes : ShouldNotSplitValue;

            // Written with the invariant culture so the digits parse back as a plain number in
            // CalculateCurrentThresholdInBytes.
            DbPropertyController.SetPropertyValue(ThresholdPropertyName, thresholdInKilobytes.ToString(CultureInfo.InvariantCulture));
        }
    }

    public bool ResetAutomaticallySplitToTheDefaultConfiguration()
    {
        using (IRecorderScope recorderScope = new RecorderScope(Reasons.ConfigurationService, SplitDatabaseConfigurationServiceModule.ResetAutomaticallySplitToTheDefaultConfiguration))
        {
            // Stores the no-split marker, so afterwards
            // FetchShouldAutomaticallySplitConfiguredSetting returns false; this method itself
            // always returns false.
            UpdateConfiguration(false);
            return recorderScope.ReturnValue(false);
        }
    }

    public bool FetchShouldAutomaticallySplitConfiguredSetting()
    {
        // Because the fallback differs from the marker, an unparsable or non-positive stored value
        // reads as splitting enabled.
        long currentAutomaticallySplitConfiguredSetting = CalculateCurrentThresholdInBytes();
        // automatic splitting is switched off when the no-split marker is stored
        return currentAutomaticallySplitConfiguredSetting != ShouldNotSplitValue;
    }

    /// <summary>
    /// The size is converted to bytes before the comparison: with the default limit, 3,000,000,000
    /// KB gives 3,072,000,000,000 bytes, above 2,237,677,961,216, so the result is true.
    /// </summary>
    public bool ShouldSplitDatabase(long currentDatabaseSizeInKilobytes)
    {
        // fetch configured database setting
        long threshold = CalculateCurrentThresholdInBytes();
        // verify if current database size is over threshold
        return currentDatabaseSizeInKilobytes*MaxNumberInOneByte > threshold;
    }

    private long CalculateCurrentThresholdInBytes()
    {
        using (IRecorderScope recorderScope = new RecorderScope(Reasons.ConfigurationService, SplitDatabaseConfigurationServiceModule.CalculateCurrentThresholdInBytes))
        {
            // Zero, negative or unparsable text, including null, fails this test and takes the
            // fallback; a stored "1000" gives 1,024,000 bytes.
            if (long.TryParse(DbPropertyController.ReadPropertyValue(ThresholdPropertyName), out long thresholdInKilobytes) && thresholdInKilobytes > 0)
            {
                return recorderScope.ReturnValue(thresholdInKilobytes == ShouldNotSplitValue
                    ? ShouldNotSplitValue
                    : thresholdInKilobytes * MaxNumberInOneByte);
            }
            else
            {
                // fallback
                return recorderScope.ReturnValue(DefaultThresholdToSplitInBytes);
            }
        }
    }
}
