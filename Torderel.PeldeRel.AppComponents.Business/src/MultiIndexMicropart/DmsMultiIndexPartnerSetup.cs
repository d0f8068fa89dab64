/*
 * Exposes a deserialized DmsMultiIndexPartnerSetupData through IDmsMultiIndexPartnerSetup's
 * Configuration property; the ConfigurationSerializable attribute names that data type, and the
 * constructor keeps the instance it is given.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

using Torderel.Framework.ConfigurationModel;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
  #region class DmsMultiIndexPartnerSetup

  /// <summary>
  ///   Describes a dms-multi-index-partner-setup (service).
  /// </summary>
  [ConfigurationSerializable(typeof(DmsMultiIndexPartnerSetupData))]
  public sealed class DmsMultiIndexPartnerSetup : IDmsMultiIndexPartnerSetup
  {
    private readonly DmsMultiIndexPartnerSetupData _partnerSetupData;

    /// <summary>
    ///   Initializes a new instance of the
    ///   <see cref="DmsMultiIndexPartnerSetup" /> class.
    /// </summary>
    /// <param name="configuration">
    ///   As the serialized data (configuration).
    /// </param>
    public DmsMultiIndexPartnerSetup(DmsMultiIndexPartnerSetupData configuration)
    {
      // Stored without a null check or copy, so Configuration returns this same instance, or null
      // if null was passed in.
      this._partnerSetupData = configuration;
    }
    #region IDmsMultiIndexPartnerSetup members

    /// <summary>
    ///   Gets the underlying info-object (for partner etc.).
    /// </summary>
    public IDmsMultiIndexPartnerSetupData Configuration
    {
      get
      {
        return this._partnerSetupData;
      }
    }

    #endregion
  }
  #endregion
}
